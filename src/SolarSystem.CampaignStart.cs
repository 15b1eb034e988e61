/*
 * Builds the opening scene of a SolarSystem for four campaign scenarios. Each method sets lighting
 * (and fog or cloud colours in two of them), creates the sun billboard, and adds scenery: cloud
 * layers, asteroid or scrap belts, nebula clusters or moons. It then sets tech level 1 on every
 * player not named "neutral" and places each faction's starting fleet through AddRogueFleetUnits,
 * at positions derived from systemWidth. Created objects are added to game1.ActiveObjects and to
 * objectGrid, and moons also to celestialBodies. The camera target set early is overwritten when a
 * faction named "player" gets its fleet.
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
    public partial class SolarSystem
    {
        /// <summary>
        /// Builds a cloud-layer map with no fog of war, one finished enemy1 turret and the starting
        /// fleets. It is the only method here that sets isTerrestrialMap, and it ignores the owner
        /// argument.
        /// </summary>
        public void InitCloudsNode(Game1 game1, string owner)
        {
            isTerrestrialMap = true;

            game1.fogOfWarOn = false;
            // Seeded from game1.RandomSeed(); here it only picks the cloud radius below.
            Random rand = new Random(game1.RandomSeed());
            // Default camera target, replaced near the end if a faction named "player" is placed.
            game1.lookAtPoint = new Vector3(500000, 0, -(float)(500000));
            systemCloudColor = new Vector3(1,1,1);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(1, 1, 1);
            systemFogStrength = 0.5f;
            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);
            // Next's upper bound is exclusive, so inner is a whole number from 20000 to 29999. All
            // 15 layers share this one value.
            float inner = rand.Next(20000, 30000);
            Vector3 tempPos = new Vector3(0, 0, 0);
            // Stacks 15 layers straight down from the origin, 50000 units apart: Y = 0, -50000,
            // ..., -700000.
            for (int i = 0; i < 15; i++)
            {
                tempPos.Y = -i * 50000;
                BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, tempPos, 0, inner, 4, new Vector3(1, 1, 1), 1.0f);
            }
            // 1.6e7 units; this value also scales the sun's position and size below.
            distanceToSun = (float)(1.6 * System.Math.Pow(10, 7));
            Sun = new SunBillboardEffect();
            // The direction (-0.8, 0.25, -0.5) is not normalized; its length is about 0.976, so
            // the sun sits about 1.56e7 from the origin. The size argument is 5e9 / 1.6e7 = 312.5.
            Sun.Initialize(game1, distanceToSun * new Vector3(-0.8f, 0.25f, -0.5f), (float)(5.0 * System.Math.Pow(10, 9)) / distanceToSun, 0);
            // The turret sits on the X axis at a fifth of systemWidth, e.g. 600000 when
            // systemWidth is 3e6.
            Vector3 capScrapPos = new Vector3(systemWidth * 0.2f, 0, (float)(0.0));
            CapScrapTurret capScrap = new CapScrapTurret();
            capScrap.owner = "enemy1";
            // FindNextNewIndex supplies the id during Initialize, before the turret is listed in
            // ActiveObjects and objectGrid.
            capScrap.Initialize(game1, game1.Content, game1.GraphicsDevice, capScrapPos, new Vector3(0, 3.1415f / 2.0f, 0), game1.FindNextNewIndex());
            // Set to 100 so the turret starts fully built, not as a construction site.
            capScrap.percentBuilt = 100.0f;
            game1.ActiveObjects.Add(capScrap);
            capScrap.currentSystem = this;
            objectGrid.AddID(capScrap);

            // Only the exact name "neutral" is skipped, so every other faction, including
            // "neutral1", gets techLevel 1.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            // The starting value is never used: every branch below overwrites X, Y and Z before
            // the call. The same vector is reused across loop passes.
            Vector3 placeholder = new Vector3((float)(1.25 * Math.Pow(10,6)), 0, 0);

            // Starts from the player count and subtracts one only when the player at index 1 has
            // factionType "observer". For example, 4 players with an observer at index 1 give 3.
            int tempPlayerCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    tempPlayerCount--;
                }
            }

            // enemy1 is placed at 0.6·systemWidth on the 45° diagonal. Both X and Z are
            // 0.6·w·0.7071 ≈ 0.424·w, e.g. (848528, 0, 848528) for w = 2e6. Its facing angle is 0.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName == "enemy1")
                {
                    placeholder.X = (float)(systemWidth * 0.6f) * ((float)(Math.Cos(Math.PI / 4.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.6f) * ((float)(Math.Sin(Math.PI / 4.0)));
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, 0);
                }
                else if (game1.level1.players[i].factionName == "enemy2")
                {
                    // At 225° both cosine and sine are negative, so enemy2 mirrors enemy1 through
                    // the origin: (-848528, 0, -848528) for w = 2e6.
                    placeholder.X = (float)(systemWidth * 0.6f) * ((float)(Math.Cos(5.0 * Math.PI / 4.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.6f) * ((float)(Math.Sin(5.0 * Math.PI / 4.0)));
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, 0);
                }
                else if (game1.level1.players[i].factionName != "neutral")
                {
                    // For every other non-"neutral" faction, this polar result (X ≈ 0, Z = -0.4·w)
                    // is then replaced by the two assignments below. The final position is (0, 0,
                    // 0.1·w).
                    placeholder.X = (float)(systemWidth * 0.4f) * ((float)(Math.Cos(-Math.PI / 2.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.4f) * ((float)(Math.Sin(-Math.PI / 2.0)));
                    placeholder.X = 0;
                    placeholder.Z = systemWidth * 0.1f;
                    // These fleets get facing angle π/2, while both enemy fleets get 0.
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, (float)(Math.PI / 2.0));
                    // The camera centres on the player's start. If several non-enemy factions
                    // exist, they all share this same spot.
                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = placeholder;
                    }
                }
            }
        }

        /// <summary>
        /// Sets up a reddish-fogged skirmish map with three asteroid belts around one far-off
        /// centre, several nebula clusters, the same sun as InitCloudsNode and the same fleet
        /// layout. It adds no turret and leaves isTerrestrialMap unchanged.
        /// </summary>
        public void InitCampaignSkirmishStart1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;
            Random rand = new Random(game1.RandomSeed());
            game1.lookAtPoint = new Vector3(500000, 0, -(float)(500000));
            systemCloudColor = new Vector3(0.25f, 0.125f, 0.125f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.50f, 0.25f, 0.25f);
            systemFogStrength = 0.5f;
            
          
            // The three belts share the centre (2.9e6, 0, 2.6e6) and the first argument 3000000.
            // The next two arguments shrink from belt to belt (500000 / 0.175, 250000 / 0.05,
            // 150000 / 0.01), while the fifth argument rises (1, 5, 10).
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt((int)(3.0 * System.Math.Pow(10, 6)), 500000, 0.175f, new Vector3((float)(2.9e6), 0, (float)(2.6e6)), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt((int)(3.0 * System.Math.Pow(10, 6)), 250000, 0.05f, new Vector3((float)(2.9e6), 0, (float)(2.6e6)), 5, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt((int)(3.0 * System.Math.Pow(10, 6)), 150000, 0.01f, new Vector3((float)(2.9e6), 0, (float)(2.6e6)), 10, this);

            
            // Each offset component is 300000·k - 150000, which gives ±150000. Two by two passes
            // therefore place four clusters at X ∈ {0, 300000}, Z ∈ {-500000, -200000}, at Y =
            // -50000.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 cluster1 = new Vector3((float)150000.0, (float)-50000.0, (float)-350000.0);
                    Vector3 clusterOffset1 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)200000.0, (float)100000.0, (float)200000.0), new Vector2(3000, 3500), 12, 1, 1);
                }
            }

            // The outer loop runs once, so X is offset by -50000. The inner step is only 10000,
            // which gives two tall clusters at (300000, 50000, 200000) and (300000, 50000,
            // 210000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 cluster1 = new Vector3((float)350000.0, (float)50000.0, (float)250000.0);
                    Vector3 clusterOffset1 = new Vector3(10000 * i - 50000, 0, 10000 * j - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)50000.0, (float)250000.0, (float)50000.0), new Vector2(2000, 2500), 12, 1, 1);
                }
            }

            // This gives centres (-700000, -450000, -200000) and (-700000, -450000, 100000). Each
            // centre gets two clusters that differ only in the last argument, 1 then 0.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 cluster1 = new Vector3(-(float)550000.0, -(float)450000.0, (float)-50000.0);
                    Vector3 clusterOffset1 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)600000.0, (float)100000.0, (float)600000.0), new Vector2(7000, 7500), 6, 1, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)600000.0, (float)100000.0, (float)600000.0), new Vector2(7000, 7500), 6, 1, 0);
                }
            }

            // Same pattern as the previous block, with centres (-800000, -450000, 600000) and
            // (-800000, -450000, 900000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 cluster1 = new Vector3(-(float)650000.0, -(float)450000.0, (float)750000.0);
                    Vector3 clusterOffset1 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)600000.0, (float)100000.0, (float)600000.0), new Vector2(7000, 7500), 6, 1, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)600000.0, (float)100000.0, (float)600000.0), new Vector2(7000, 7500), 6, 1, 0);
                }
            }

            // Here the outer loop varies X, giving two smaller clusters at (-200000, -50000,
            // -700000) and (100000, -50000, -700000).
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 cluster1 = new Vector3((float)-50000.0, (float)-50000.0, (float)-550000.0);
                    Vector3 clusterOffset1 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)100000.0, (float)50000.0, (float)100000.0), new Vector2(3000, 3500), 6, 1, 0);
                }
            }

            // This gives centres (500000, -150000, -100000) and (800000, -150000, -100000).
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 cluster1 = new Vector3((float)650000.0, (float)-150000.0, (float)50000.0);
                    Vector3 clusterOffset1 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)200000.0, (float)50000.0, (float)200000.0), new Vector2(4000, 4500), 6, 1, 1);
                }
            }

            
            // These are the same light values as InitCloudsNode, set after the scenery rather than
            // before.
            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);
            // Same sun distance, direction and size as InitCloudsNode, so the sun again lands
            // about 1.56e7 from the origin.
            distanceToSun = (float)(1.6 * System.Math.Pow(10, 7));
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(-0.8f, 0.25f, -0.5f), (float)(5.0 * System.Math.Pow(10, 9)) / distanceToSun, 0);


            // Only "neutral" is excluded, as in the other methods.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            // Placeholder start; every branch below overwrites it before use.
            Vector3 placeholder = new Vector3((float)(1.25 * Math.Pow(10,6)), 0, 0);

            // Decremented only for an observer at index 1, as in InitCloudsNode.
            int tempPlayerCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    tempPlayerCount--;
                }
            }

            // Same placement as InitCloudsNode: enemy1 at 45° and enemy2 at 225°, both
            // 0.6·systemWidth out, and all other non-"neutral" factions at (0, 0, 0.1·systemWidth)
            // facing π/2.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName == "enemy1")
                {
                    placeholder.X = (float)(systemWidth * 0.6f) * ((float)(Math.Cos(Math.PI / 4.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.6f) * ((float)(Math.Sin(Math.PI / 4.0)));
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, 0);
                }
                else if (game1.level1.players[i].factionName == "enemy2")
                {
                    placeholder.X = (float)(systemWidth * 0.6f) * ((float)(Math.Cos(5.0 * Math.PI / 4.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.6f) * ((float)(Math.Sin(5.0 * Math.PI / 4.0)));
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, 0);
                }
                else if (game1.level1.players[i].factionName != "neutral")
                {
                    placeholder.X = (float)(systemWidth * 0.4f) * ((float)(Math.Cos(-Math.PI / 2.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.4f) * ((float)(Math.Sin(-Math.PI / 2.0)));
                    placeholder.X = 0;
                    placeholder.Z = systemWidth * 0.1f;
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, (float)(Math.PI / 2.0));
                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = placeholder;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a dim, distant-sun map with nine pairs of scrap belts and four nebula clusters.
        /// Fleets are placed on a circle of facing angles, with fixed positions for "player",
        /// "enemy1" and "enemy2". The owner argument is not used.
        /// </summary>
        public void InitCampaignDestroyMiningTowers(Game1 game1, string owner)
        {
            // 1.5e8 units, about ten times the other maps. It drives both the sun size and the
            // lighting brightness below.
            distanceToSun = (float)(1.5 * System.Math.Pow(10, 8));
            // The Sun field ends up holding the second SunBillboardEffect created below.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), (float)(5.0 * System.Math.Pow(10, 9)) / distanceToSun, 0);

            Vector3 bgSunPos = new Vector3(0.8f, 0.05f, -0.5f);
            // Normalizing puts the sun exactly distanceToSun from the origin; the raw direction
            // has length about 0.945.
            bgSunPos.Normalize();
            Sun = new SunBillboardEffect();
            // The size argument is 5e9·(2000 / 1.5e8) ≈ 66667.
            Sun.Initialize(game1, distanceToSun * bgSunPos, (float)(5.0 * System.Math.Pow(10, 9)) * (2000.0f / distanceToSun), 0);
            // brightness = 2·systemWidth / 1.5e7, capped at 1. For example, systemWidth 3e6 gives
            // 0.4, and any width of 7.5e6 or more gives 1.
            float brightness = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (brightness > 1.0f)
            {
                brightness = 1.0f;
            }
            // With brightness 0.4, this gives systemLight ≈ (0.43, 0.41, 0.35) and systemLightA =
            // 0.14 per channel. At full brightness they reach (0.745, 0.71, 0.575) and 0.2.
            systemLight = new Vector3(0.525f, 0.50f, 0.375f) * brightness + new Vector3(0.22f, 0.21f, 0.20f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * brightness + new Vector3(0.10f, 0.10f, 0.10f);

            // Belts come in pairs sharing one centre: the first call of a pair uses a larger first
            // argument (200000 or 150000), the second uses 90000. This first pair is centred on
            // the origin.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(200000, 125000, 0.01f, 2, new Vector3(0, 0, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.02f, 2, new Vector3(0, 0, 0), this);

            // The remaining centres are fractions of systemWidth on X and systemLength on Z, so
            // the layout scales with the map size.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000, 125000, 0.005f, 2, new Vector3(systemWidth * 0.275f, 0, systemLength * -0.3f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.01f, 2, new Vector3(systemWidth * 0.275f, 0, systemLength * -0.3f), this);
            
            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000, 125000, 0.005f, 2, new Vector3(systemWidth * 0.125f, 0, systemLength * -0.25f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.01f, 2, new Vector3(systemWidth * 0.125f, 0, systemLength * -0.25f), this);
            
            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000, 125000, 0.01f, 2, new Vector3(systemWidth * -0.1f, 0, systemLength * -0.225f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.01f, 2, new Vector3(systemWidth * -0.1f, 0, systemLength * -0.225f), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000, 125000, 0.005f, 2, new Vector3(systemWidth * -0.35f, 0, systemLength * -0.05f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.01f, 2, new Vector3(systemWidth * -0.35f, 0, systemLength * -0.05f), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000, 125000, 0.005f, 2, new Vector3(systemWidth * -0.3f, 0, systemLength * 0.25f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.01f, 2, new Vector3(systemWidth * -0.3f, 0, systemLength * 0.25f), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000, 125000, 0.005f, 2, new Vector3(systemWidth * -0.2f, 0, systemLength * 0.15f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.01f, 2, new Vector3(systemWidth * -0.2f, 0, systemLength * 0.15f), this);

            // This pair lies on the Z axis at an eighth of systemLength.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000, 125000, 0.005f, 2, new Vector3(0, 0, systemLength * 0.125f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.01f, 2, new Vector3(0, 0, systemLength * 0.125f), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000, 125000, 0.005f, 2, new Vector3(systemWidth * 0.2f, 0, systemLength * 0.25f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.01f, 2, new Vector3(systemWidth * 0.2f, 0, systemLength * 0.25f), this);

            // For each X offset (±150000), both inner loops add one cluster, with Z offsets of
            // -150000. This gives four clusters at X ∈ {-150000, 150000}, Z ∈ {-100000, 100000},
            // all at Y = -50000.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 cluster1 = new Vector3((float)0.0, (float)-50000.0, (float)50000.0);
                    Vector3 clusterOffset1 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)100000.0, (float)50000.0, (float)100000.0), new Vector2(3000, 3500), 6, 1, 0);
                }
                for (int j = 0; j < 1; j++)
                {
                    Vector3 cluster1 = new Vector3((float)0.0, (float)-50000.0, (float)250000.0);
                    Vector3 clusterOffset1 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, cluster1 + clusterOffset1, new Vector3(0, 0, 0), new Vector3((float)100000.0, (float)50000.0, (float)100000.0), new Vector2(3000, 3500), 6, 1, 0);
                }
            }
            

            // Only the exact name "neutral" is skipped, so "neutral1" still gets techLevel 1.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random rand = new Random(game1.RandomSeed());
            Vector3 placeholder = new Vector3((float)(1.25 * Math.Pow(10, 6)), 0, 0);
            // The facing angle starts at π/4 and steps forward after each non-"neutral" fleet
            // below.
            float angle = MathHelper.Pi / 4.0f;

            // Here the count matters: it sets the angle step below. For example, 4 players with no
            // observer at index 1 give a step of 2π/3.
            int tempPlayerCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    tempPlayerCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                // "neutral1" is placed w/12 out on the 45° diagonal, e.g. (176777, 0, 176777) for
                // w = 3e6. Normalizing a cosine/sine pair leaves it unchanged. This branch does
                // not advance the angle.
                if (game1.level1.players[i].factionName == "neutral1")
                {
                    placeholder.X = (float)((float)1.0 * System.Math.Cos(angle));
                    placeholder.Y = 0;
                    placeholder.Z = (float)((float)1.0 * System.Math.Sin(angle));
                    placeholder.Normalize();
                    placeholder *= (float)(systemWidth / 12);
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, angle);
                }
                else if (game1.level1.players[i].factionName != "neutral")
                {
                    // A faction other than player, enemy1 or enemy2 keeps this unit vector at the
                    // current angle, so its fleet starts one unit from the origin.
                    placeholder.X = (float)((float)1.0 * System.Math.Cos(angle));
                    placeholder.Y = 0;
                    placeholder.Z = (float)((float)1.0 * System.Math.Sin(angle));
                    if (game1.level1.players[i].factionName == "player")
                    {
                        // The player starts at (w/2.25, 0, -w/2.25): the Z copy of negative X
                        // moves it off the axis. That is (1333333, 0, -1333333) for w = 3e6.
                        placeholder.X = (float)((float)1.0 * System.Math.Cos(0.0));
                        placeholder.Y = 0;
                        placeholder.Z = (float)((float)1.0 * System.Math.Sin(0.0));
                        placeholder.Normalize();
                        placeholder *= (systemWidth / 2.25f);
                        placeholder.Z = -placeholder.X;
                    }
                    else if (game1.level1.players[i].factionName == "enemy1")
                    {
                        // enemy1 sits on the positive X axis at w/2.5, e.g. 1.2e6 for w = 3e6.
                        placeholder.X = (float)((float)1.0 * System.Math.Cos(0.0));
                        placeholder.Y = 0;
                        placeholder.Z = (float)((float)1.0 * System.Math.Sin(0.0));
                        placeholder.Normalize();
                        placeholder *= systemWidth / 2.5f;
                    }
                    else if (game1.level1.players[i].factionName == "enemy2")
                    {
                        // cos π = -1 and sin π is about 1.2e-16, so enemy2 sits at about (-w/2.5,
                        // 0, 0), opposite enemy1.
                        placeholder.X = (float)((float)1.0 * System.Math.Cos(Math.PI));
                        placeholder.Y = 0;
                        placeholder.Z = (float)((float)1.0 * System.Math.Sin(Math.PI));
                        placeholder.Normalize();
                        placeholder *= systemWidth / 2.5f;
                    }
                    // The fleet faces the current angle, which then advances by 2π /
                    // (tempPlayerCount - 1). The guard skips the step when only one player is
                    // counted, avoiding a division by zero.
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, angle);
                    if (tempPlayerCount - 1 != 0)
                    {
                        angle += MathHelper.TwoPi / (tempPlayerCount - 1);
                    }
                    // Camera target follows the player's start, which is set above.
                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = placeholder;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same distant-sun lighting as InitCampaignDestroyMiningTowers and adds three
        /// moons owned by owner. Fleets are placed as in InitCloudsNode.
        /// </summary>
        public void InitCampaignSkirmishCollectResources1(Game1 game1, string owner)
        {
            distanceToSun = (float)(1.5 * System.Math.Pow(10, 8));
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), (float)(5.0 * System.Math.Pow(10, 9)) / distanceToSun, 0);

            Vector3 bgSunPos = new Vector3(0.8f, 0.05f, -0.5f);
            bgSunPos.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * bgSunPos, (float)(5.0 * System.Math.Pow(10, 9)) * (2000.0f / distanceToSun), 0);
            // The same brightness formula as InitCampaignDestroyMiningTowers: 2·systemWidth /
            // 1.5e7, capped at 1.
            float brightness = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (brightness > 1.0f)
            {
                brightness = 1.0f;
            }
            systemLight = new Vector3(0.525f, 0.50f, 0.375f) * brightness + new Vector3(0.22f, 0.21f, 0.20f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * brightness + new Vector3(0.10f, 0.10f, 0.10f);

            // The first moon, at (-400000, 0, -500000), is the largest (size 60) and the only one
            // with an atmosphere (0.2). currentSystem is assigned both before and after
            // Initialize.
            Moon moon1 = new Moon();
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.2f;
            moon1.size = 60;
            moon1.currentSystem = this;
            // FindNextNewIndex is called per moon so each gets its own id.
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3((float)-0.4 * 1000000.0f, 0, (float)-0.5 * 1000000.0f), new Vector3(0, 3.1415f / 2.0f, 0), game1.FindNextNewIndex());
            moon1.objectName = "moon1";
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            // Each moon is tracked in three places: ActiveObjects, objectGrid and celestialBodies.
            celestialBodies.Add(moon1);

            // The variable is reused for a new Moon; the earlier moon stays reachable through the
            // three lists it was added to. This one sits at (800000, 0, 0), size 50, with no
            // atmosphere.
            moon1 = new Moon();
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.0f;
            moon1.size = 50;
            moon1.currentSystem = this;
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3((float)0.8 * 1000000.0f, 0, (float)0.0 * 1000000.0f), new Vector3(0, 3.1415f / 2.0f, 0), game1.FindNextNewIndex());
            moon1.objectName = "moon2";
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            celestialBodies.Add(moon1);

            // The third moon sits at (-600000, 0, 550000), size 40, with no atmosphere.
            moon1 = new Moon();
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.0f;
            moon1.size = 40;
            moon1.currentSystem = this;
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3((float)-0.6 * 1000000.0f, 0, (float)0.55 * 1000000.0f), new Vector3(0, 3.1415f / 2.0f, 0), game1.FindNextNewIndex());
            moon1.objectName = "moon3";
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            celestialBodies.Add(moon1);

            // Only the exact name "neutral" is skipped.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random rand = new Random(game1.RandomSeed());
            Vector3 placeholder = new Vector3((float)(1.25 * Math.Pow(10, 6)), 0, 0);

            // Decremented only for an observer at index 1, as in the other methods.
            int tempPlayerCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    tempPlayerCount--;
                }
            }
            // Same fleet placement as InitCloudsNode: enemy1 at 45° and enemy2 at 225°, both
            // 0.6·systemWidth out, and other non-"neutral" factions at (0, 0, 0.1·systemWidth).
            // That puts them inside the ring of moons.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName == "enemy1")
                {
                    placeholder.X = (float)(systemWidth * 0.6f) * ((float)(Math.Cos(Math.PI / 4.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.6f) * ((float)(Math.Sin(Math.PI / 4.0)));
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, 0);
                }
                else if (game1.level1.players[i].factionName == "enemy2")
                {
                    placeholder.X = (float)(systemWidth * 0.6f) * ((float)(Math.Cos(5.0 * Math.PI / 4.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.6f) * ((float)(Math.Sin(5.0 * Math.PI / 4.0)));
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, 0);
                }
                else if (game1.level1.players[i].factionName != "neutral")
                {
                    placeholder.X = (float)(systemWidth * 0.4f) * ((float)(Math.Cos(-Math.PI / 2.0)));
                    placeholder.Y = 0;
                    placeholder.Z = (float)(systemWidth * 0.4f) * ((float)(Math.Sin(-Math.PI / 2.0)));
                    placeholder.X = 0;
                    placeholder.Z = systemWidth * 0.1f;
                    AddRogueFleetUnits(game1.level1.players[i], placeholder, placeholder, (float)(Math.PI / 2.0));
                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = placeholder;
                    }
                }
            }
        }
    }
}
