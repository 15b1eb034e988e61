using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#if !XBOX360
using Steamworks;
#endif
namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// CAMPAIGN / SKIRMISH ADDITIONS
        /// </summary>
        public void InitCampaignSkirmishShipyardBoss1(Game1 game1, string owner)
        {
            isTerrestrialMap = true;
            game1.fogOfWarOn = false;
            systemCloudColor = new Vector3(0.5f, 0.5f, 1f);
            systemCloudStrength = 1.0f;

            systemFogColor = new Vector3(0.25f, 0.25f, 1f);
            systemFogStrength = 0.5f;

            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

            Random rand1 = new Random(game1.RandomSeed());
            Vector3 cloudPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 4; i++)
            {
                cloudPosition = new Vector3(systemWidth / 2, 0, 0);
                cloudPosition.X = rand1.Next(-systemWidth / 2, systemWidth / 2);
                cloudPosition.Z = rand1.Next(-systemWidth / 2, systemWidth / 2);
                for (int k = -1; k < 2; k++)
                {
                    float size = rand1.Next(14000, 24000);
                    cloudPosition.Y = -k * 150000;
                    float speed = 0.35f;
                    Vector3 color = new Vector3(1f, 1f, 1f);
                    color *= 0.75f;
                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, size, 4, color, speed);
                }
            }

            cloudPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 10; i++)
            {
                float size = rand1.Next(40000, 60000);
                cloudPosition.Y = -i * 100000;
                float speed = 1.0f;
                Vector3 color = new Vector3(0.35f, 0.35f, 0.6f);
                if (i < 5)
                {
                    speed = 0.5f;
                    color = new Vector3(0.35f, 0.35f, 0.6f);
                }
                BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, size, 4, color, speed);
            }

            for (int i = 0; i < 5; i++)
            {
                cloudPosition = new Vector3(systemWidth / 2, 0, 0);
                cloudPosition.X = rand1.Next(-systemWidth / 2, systemWidth / 2);
                cloudPosition.Z = rand1.Next(-systemWidth / 2, systemWidth / 2);
                for (int k = 7; k < 10; k++)
                {
                    float size = rand1.Next(14000, 26000);
                    cloudPosition.Y = -k * 100000;
                    float speed = 0.5f;
                    Vector3 color = new Vector3(0.6f, 0.35f, 0.35f);
                    color *= 0.25f;
                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, size, 4, color, speed);
                }
            }

            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-250000, -50000, -900000), new Vector3(0, 0, 0), 200, PlatformType.Startpoint);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(+500000, -50000, +800000), new Vector3(0, 0, 0), 200, PlatformType.Startpoint);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1800000, -50000, 1750000), new Vector3(0, 0, 0), 200, PlatformType.Medium);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-600000, -50000, 1200000), new Vector3(0, 0, 0), 200, PlatformType.Startpoint);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-1750000, -50000, 1800000), new Vector3(0, 0, 0), 200, PlatformType.Medium);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(700000, -50000, -1500000), new Vector3(0, 0, 0), 200, PlatformType.Medium);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-1800000, -50000, -300000), new Vector3(0, 0, 0), 200, PlatformType.Medium);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1600000, -50000, -100000), new Vector3(0, 0, 0), 200, PlatformType.Medium);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(125000, 150000, 0.0025f, 0.001f, new Vector3(1600000, -50000, -200000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(125000, 150000, 0.005f, 0.001f, new Vector3(1600000, -50000, -200000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(125000, 150000, 0.01f, 0.001f, new Vector3(1600000, -50000, -200000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(100000, 100000, 0.005f, 0.001f, new Vector3(-250000, -50000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(75000, 100000, 0.01f, 0.001f, new Vector3(-250000, -50000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(100000, 100000, 0.005f, 0.001f, new Vector3(500000, -50000, 800000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(75000, 100000, 0.01f, 0.001f, new Vector3(500000, -50000, 800000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(100000, 100000, 0.005f, 0.001f, new Vector3(-600000, -50000, 1200000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(75000, 100000, 0.01f, 0.001f, new Vector3(-600000, -50000, 1200000), this);

            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 sunDirection2 = new Vector3(0.8f, 0.05f, -0.5f);
            sunDirection2.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunDirection2, 5000000000.0f * (2000 / distanceToSun), 0);

            float lightScale = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightScale > 1)
                lightScale = 1;
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);

            for (int x = 0; x < 1; x++)
            {
                for (int y = 0; y < 2; y++)
                {
                    Vector3 origin = new Vector3(0, -250000, -300000);
                    Vector3 nebulaPosition = new Vector3(300000 * x - 150000, 0, 600000 * y);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        origin + nebulaPosition, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        origin + nebulaPosition, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (int x = 0; x < 1; x++)
            {
                for (int y = 0; y < 1; y++)
                {
                    Vector3 origin = new Vector3(1000000, -450000, -200000);
                    Vector3 nebulaPosition = new Vector3(300000 * x - 150000, 0, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        origin + nebulaPosition, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (int x = 0; x < 1; x++)
            {
                for (int y = 0; y < 1; y++)
                {
                    Vector3 origin = new Vector3(-1000000, -450000, +200000);
                    Vector3 nebulaPosition = new Vector3(300000 * x - 150000, 0, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        origin + nebulaPosition, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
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

            Vector3 tempStartingPoint = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = tempStartingPoint;
            float radians = 0;
            int currentFactionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    currentFactionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    tempStartingPoint.X = 1700000 * (float)Math.Cos(radians);
                    tempStartingPoint.Y = 0;
                    tempStartingPoint.Z = 1700000 * (float)Math.Sin(radians);

                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        tempStartingPoint.X = -10;
                        tempStartingPoint.Z = -10;
                    }
                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        tempStartingPoint.X = 10;
                        tempStartingPoint.Z = 10;
                    }

                    AddRogueFleetUnits(game1.level1.players[i], tempStartingPoint, tempStartingPoint, radians);
                    if (game1.level1.players.Count - 1 > 0)
                        radians += MathHelper.TwoPi / (currentFactionCount - 1);

                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = tempStartingPoint;
                    }
                }
                tempStartingPoint += new Vector3(100000, 0, 0);
            }
        }

        public void InitCampaignSkirmishFinalBoss2(Game1 game1, string owner)
        {
            isTerrestrialMap = true;
            game1.fogOfWarOn = false;
            systemCloudColor = new Vector3(1f, 0.75f, 0.5f);
            systemCloudStrength = 1.0f;

            systemFogColor = new Vector3(1f, 0.75f, 0.5f);
            systemFogStrength = 0.5f;

            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

            Random rand1 = new Random(game1.RandomSeed());
            Vector3 cloudPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 3; i++)
            {
                cloudPosition = new Vector3(systemWidth / 2, 0, 0);
                cloudPosition.X = rand1.Next(-systemWidth / 2, systemWidth / 2);
                cloudPosition.Z = rand1.Next(-systemWidth / 2, systemWidth / 2);
                for (int k = -1; k < 2; k++)
                {
                    float size = rand1.Next(14000, 24000);
                    cloudPosition.Y = -k * 150000;
                    float speed = 0.35f;
                    Vector3 color = new Vector3(1f, 1f, 1f);
                    color *= 0.75f;
                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, size, 4, color, speed);
                }
            }

            cloudPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 8; i++)
            {
                float size = rand1.Next(40000, 60000);
                cloudPosition.Y = -i * 100000;
                float speed = 1.0f;
                Vector3 color = new Vector3(0.35f, 0.35f, 0.6f);
                if (i < 5)
                {
                    speed = 0.5f;
                    color = new Vector3(0.75f, 0.4f, 0.25f);
                }
                BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, size, 4, color, speed);
            }

            for (int i = 0; i < 3; i++)
            {
                cloudPosition = new Vector3(systemWidth / 2, 0, 0);
                cloudPosition.X = rand1.Next(-systemWidth / 2, systemWidth / 2);
                cloudPosition.Z = rand1.Next(-systemWidth / 2, systemWidth / 2);
                for (int k = 7; k < 10; k++)
                {
                    float size = rand1.Next(14000, 26000);
                    cloudPosition.Y = -k * 100000;
                    float speed = 0.5f;
                    Vector3 color = new Vector3(0.5f, 0.75f, 1f);
                    color *= 0.5f;
                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, size, 4, color, speed);
                }
            }

            Moon mp1 = new Moon();

            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1500000, -50000, 1500000), new Vector3(0, 0, 0), 200, PlatformType.Medium);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-1500000, -50000, 1500000), new Vector3(0, 0, 0), 200, PlatformType.Medium);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1500000, -50000, -1500000), new Vector3(0, 0, 0), 200, PlatformType.Medium);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-1500000, -50000, -1500000), new Vector3(0, 0, 0), 200, PlatformType.Medium);
            for (int i = 0; i < 4; i++)
            {
                Vector3 planetPosition = new Vector3(0, 0, 0);
                if (i == 0)
                {
                    planetPosition = new Vector3(600000, 0, 600000);
                }
                if (i == 1)
                {
                    planetPosition = new Vector3(-600000, 0, 600000);
                }
                if (i == 2)
                {
                    planetPosition = new Vector3(-600000, 0, -600000);
                }
                if (i == 3)
                {
                    planetPosition = new Vector3(600000, 0, -600000);
                }
                BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, planetPosition + new Vector3(0, -50000, 0), new Vector3(0, 0, 0), 200, PlatformType.Startpoint);
                BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, planetPosition + new Vector3(0, 250000, 0), new Vector3(0, 0, 0), 75, PlatformType.Medium);
                BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, planetPosition + new Vector3(0, 500000, 0), new Vector3(0, 0, 0), 50, PlatformType.Medium);
                mp1 = new Moon();
                mp1.planetType = 0;
                mp1.owner = owner;
                mp1.atmosphereStrength = 0.01f;
                mp1.size = 150.0f;
                mp1.Initialize(game1, game1.Content, game1.GraphicsDevice,
                    planetPosition,
                    new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                mp1.isSelectable = false;
                mp1.isTargetable = false;
                mp1.isTargetableByEnemies = false;
                mp1.objectName = "moon " + i.ToString();
                game1.ActiveObjects.Add((GameObject)mp1);
                mp1.currentSystem = this;
                objectGrid.AddID(mp1);
                celestialBodies.Add((CelestialBody)mp1);

                Vector3 proximityMinePosition = new Vector3(0, 0, 0);
                float proximityMineRadians = 0;
                for (int k = 0; k < 16; k++)
                {
                    proximityMineRadians = (float)(k * (Math.PI * 2) / 16);
                    proximityMinePosition.X = 325000 * (float)Math.Cos(proximityMineRadians);
                    proximityMinePosition.Y = 0;
                    proximityMinePosition.Z = 325000 * (float)Math.Sin(proximityMineRadians);
                    PlaceProximityMine(game1, "neutral", planetPosition + proximityMinePosition, 10000, 175000);
                }
                for (int k = 0; k < 16; k++)
                {
                    proximityMineRadians = (float)((k + 0.5f) * (Math.PI * 2) / 16);
                    proximityMinePosition.X = 250000 * (float)Math.Cos(proximityMineRadians);
                    proximityMinePosition.Y = 0;
                    proximityMinePosition.Z = 250000 * (float)Math.Sin(proximityMineRadians);
                    PlaceProximityMine(game1, "neutral", planetPosition + proximityMinePosition, 10000, 175000);
                }
            }

            systemGame.level1.asteroidGenerator.CreateScrapBelt(75000, 75000, 0.005f, 0.001f, new Vector3(1300000, -50000, 1300000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 50000, 0.01f, 0.001f, new Vector3(1300000, -50000, 1300000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(75000, 75000, 0.005f, 0.001f, new Vector3(-1300000, -50000, 1300000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 50000, 0.01f, 0.001f, new Vector3(-1300000, -50000, 1300000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 50000, 0.005f, 0.001f, new Vector3(-300000, -50000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 50000, 0.01f, 0.001f, new Vector3(-300000, -50000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 50000, 0.005f, 0.001f, new Vector3(300000, -50000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 50000, 0.01f, 0.001f, new Vector3(300000, -50000, 900000), this);

            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 sunDirection2 = new Vector3(0.8f, 0.05f, -0.5f);
            sunDirection2.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunDirection2, 5000000000.0f * (2000 / distanceToSun), 0);

            float lightScale = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightScale > 1)
                lightScale = 1;
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Vector3 tempStartingPoint = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = tempStartingPoint;
            float radians = 0;
            int currentFactionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    currentFactionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    tempStartingPoint.X = 1700000 * (float)Math.Cos(radians);
                    tempStartingPoint.Y = 0;
                    tempStartingPoint.Z = 1700000 * (float)Math.Sin(radians);

                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        tempStartingPoint.X = -10;
                        tempStartingPoint.Z = -10;
                    }
                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        tempStartingPoint.X = 10;
                        tempStartingPoint.Z = 10;
                    }

                    AddRogueFleetUnits(game1.level1.players[i], tempStartingPoint, tempStartingPoint, radians);
                    if (game1.level1.players.Count - 1 > 0)
                        radians += MathHelper.TwoPi / (currentFactionCount - 1);

                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = tempStartingPoint;
                    }
                }
                tempStartingPoint += new Vector3(100000, 0, 0);
            }
        }
    }
}
