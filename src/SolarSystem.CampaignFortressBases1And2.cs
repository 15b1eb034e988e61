/*
 * Sets up two campaign skirmish maps on the solar system, each in one pass with no return value,
 * by writing the shared scene fields (sun, light, cloud and fog) and then filling the scene
 * through the background plane, the asteroid generator and the fleet spawner. Both methods turn
 * fog of war off, place the sun far along one fixed direction, derive light strength from the
 * system width, add fixed nebula clusters, and place scrap belts. They then give every non-neutral
 * player tech level 1 and spawn fleets at hard-coded points chosen by faction name. The second
 * method differs only in its red palette, its nebula variant argument and an extra asteroid map.
 * systemWidth must be set before either runs, because the lighting reads it.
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
        /// Builds the first fortress map with a green palette. It writes distanceToSun, Sun, the
        /// light and fog fields and systemGame.lookAtPoint, and it adds nebulae, scrap and fleets
        /// to the running game.
        /// </summary>
        public void InitCampaignSkirmishDestroyFortressBase1(Game1 game1, string owner)
        {

            
            // The whole map is visible from the start of the scenario.
            game1.fogOfWarOn = false;

            
            // Set first because the sun placement and distanceFactor below both read it.
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, (distanceToSun * new Vector3(.8f, .05f, -.5f)), 5000000000.0f / distanceToSun, 0);
            // Normalizing makes the direction unit length, so multiplying by distanceToSun places
            // the sun exactly distanceToSun units from the origin along (.8, .05, -.5).
            Vector3 sunPosition = new Vector3(.8f, .05f, -.5f);
            sunPosition.Normalize();
            Sun = new SunBillboardEffect();
            // The sun assigned here replaces the one built just above, so this is the sun the
            // scene keeps; its size term is divided by distanceToSun and shrinks as the sun is
            // placed farther away.
            Sun.Initialize(game1, (distanceToSun * sunPosition), 5000000000.0f * (2000 / distanceToSun), 0);


            // Ratio of twice the system width to a tenth of the sun distance. With distanceToSun
            // at 150000000 the divisor is 15000000, so a systemWidth of 3000000 gives 6000000 /
            // 15000000 = 0.4.
            float distanceFactor = (float)systemWidth *2 / (distanceToSun * .1f);
            // Clamp so lighting never exceeds full strength; any systemWidth of 7500000 or more
            // reaches the cap of 1.
            if (distanceFactor > 1.0f)
            {
                distanceFactor = 1.0f;
            }
            // Direct light is a fixed floor plus a scaled part. At factor 0.4 this is (.21, .2,
            // .15) + (.22, .21, .2) = (.43, .41, .35); at factor 1 it is (.745, .71, .575).
            systemLight = new Vector3(.525f, .5f, .375f) * distanceFactor + new Vector3(.22f, .21f, .2f);
            // Ambient light runs from .1 per channel at factor 0 up to .2 per channel at factor 1.
            systemLightA = new Vector3(.1f, .1f, .1f) * distanceFactor + new Vector3(.1f, .1f, .1f);
            // Green-tinted cloud and fog at half strength give this map its look; the second map
            // uses red tones instead.
            systemCloudColor = new Vector3(.125f, .25f, .125f);
            systemCloudStrength = .5f;
            systemFogColor = new Vector3(.25f, .5f, .15f);
            systemFogStrength = .5f;
            

            // 2 x 2 grid of clusters. The offset is not random: it is derived from i and j as
            // ±150000 on X and Z, so the four centres are (-1350000, -50000, -350000) shifted to
            // (-1500000, …, -500000), (-1500000, …, -200000), (-1200000, …, -500000) and
            // (-1200000, …, -200000).
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(150000f, -50000f, -350000f);
                    nebula1Direction.X -= 1500000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    // Each call adds one cluster at the centre with zero rotation, spread (200000,
                    // 100000, 200000), a size range of (3000, 3500) and the three trailing integer
                    // settings.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(200000f, 100000f, 200000f)), new Vector2(3000f, 3500f), 12, 1, 3);
                }
            }
            // The outer loop runs only once (i = 0), so this block adds two clusters whose offsets
            // are X = -50000 and Z = -50000 or -40000, only 10000 apart.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(350000f, 50000f, 250000f);
                    nebula1Direction.X -= 1800000f;
                    Vector3 randomComponent = new Vector3(10000 * i - 50000, 0, 10000 * j - 50000);
                    // Tall spread (50000 on X and Z, 250000 on Y) stacks these clusters vertically
                    // rather than flat.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(50000f, 250000f, 50000f)), new Vector2(2000f, 2500f), 12, 1, 3);
                }
            }
            // Same two-cluster pattern as the previous block, centred near X = -1850000, Z =
            // 350000.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(-50000f, -50000f, 400000f);
                    nebula1Direction.X -= 1800000f;
                    Vector3 randomComponent = new Vector3(10000 * i - 50000, 0, 10000 * j - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(50000f, 250000f, 50000f)), new Vector2(2000f, 2500f), 12, 1, 3);
                }
            }
            // Same tall two-cluster pattern, but with a larger size range and a trailing argument
            // of 0 instead of 3.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(50000f, -150000f, 750000f);
                    nebula1Direction.X -= 1600000f;
                    Vector3 randomComponent = new Vector3(10000 * i - 50000, 0, 10000 * j - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(50000f, 250000f, 50000f)), new Vector2(3500f, 4500), 12, 1, 0);
                }
            }
            // Runs once on i, so the two clusters sit at Z offsets -150000 and +150000 around
            // (-1700000, -450000, -50000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(-550000f, -450000f, -50000f);
                    nebula1Direction.X -= 1000000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    // Two clusters are added at the same centre that differ only in the trailing
                    // argument (3 here, 0 on the next call), layering both kinds over one wide,
                    // flat region.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(600000f, 100000f, 600000f)), new Vector2(7000f, 7500f), 6, 1, 3);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(600000f, 100000f, 600000f)), new Vector2(7000f, 7500f), 6, 1, 0);


                }
            }
            // Same layered pattern as the previous block, centred at (-1800000, -450000, 600000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(-650000f, -450000f, 750000f);
                    nebula1Direction.X -= 1000000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(600000f, 100000f, 600000f)), new Vector2(7000f, 7500f), 6, 1, 3);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(600000f, 100000f, 600000f)), new Vector2(7000f, 7500f), 6, 1, 0);


                }
            }
            // Loops swapped: i runs twice and j once, so X takes -150000 and +150000 while Z is
            // always shifted by -150000.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebula1Direction = new Vector3(-50000f, -50000f, -550000f);
                    nebula1Direction.X -= 1000000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(100000f, 50000f, 100000f)), new Vector2(3000f, 3500f), 6, 1, 0);
                }
            }
            // Two clusters at X = -900000 and -600000, Z = 500000, with the largest size range
            // among the single-call blocks.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebula1Direction = new Vector3(650000f, -200000f, 650000f);
                    nebula1Direction.X -= 1400000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(200000f, 50000f, 200000f)), new Vector2(5000f, 6500), 6, 1, 3);
                }
            }
            // Two clusters at X = -500000 and -200000, Z = -100000.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebula1Direction = new Vector3(650000f, -150000f, 50000f);
                    nebula1Direction.X -= 1000000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(200000f, 50000f, 200000f)), new Vector2(4000f, 4500), 6, 1, 3);
                }
            }
            // The smallest X shift of all the blocks: the centres land at X = -200000 and +100000,
            // Z = 400000.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebula1Direction = new Vector3(650000f, -150000f, 550000f);
                    nebula1Direction.X -= 700000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(200000f, 50000f, 200000f)), new Vector2(4000f, 4500), 6, 1, 3);
                }
            }

            // Two identical scrap belts whose centres are 100000 apart on X, at the same Y and Z.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f, new Vector3(800000.0f, -35000.0f, -800000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f, new Vector3(900000.0f, -35000.0f, -800000.0f), this);

            // Every non-neutral player starts at tech level 1; neutral players keep their current
            // level.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random rand = new Random(game1.RandomSeed());

            // One vector is reused for every spawn. Each branch overwrites X and Z, and Y stays 0
            // throughout.
            Vector3 enemyPositionModifier = new Vector3(1250000, 0, 0);
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    factionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName == "enemy1")
                {
                    enemyPositionModifier.X = 1600000.0f * (float)Math.Cos(90 * 2 * Math.PI / 360.0);
                    enemyPositionModifier.Y = 0;
                    enemyPositionModifier.Z = 1600000.0f * (float)Math.Sin(90 * 2 * Math.PI / 360.0);



                    // These assignments replace the polar result computed just above, so enemy1
                    // spawns at (-2000000, 0, 0).
                    enemyPositionModifier.X = -2000000.0f;
                    enemyPositionModifier.Z = 0;

                    // The same vector is passed as both position arguments, with a final argument
                    // of 0.
                    this.AddRogueFleetUnits(game1.level1.players[i], enemyPositionModifier, enemyPositionModifier, 0);

                }
                else if (game1.level1.players[i].factionName == "ally1")
                {
                    enemyPositionModifier.X = (float)(systemWidth * 0.6f) * (float)Math.Cos(135 * 2 * Math.PI / 360.0);
                    enemyPositionModifier.Y = 0;
                    enemyPositionModifier.Z = (float)(systemWidth * 0.6f) * (float)Math.Sin(135 * 2 * Math.PI / 360.0);

                    // ally1 spawns at (2000000, 0, 0), 4000000 units from enemy1 across the
                    // origin.
                    enemyPositionModifier.X = 2000000.0f;
                    enemyPositionModifier.Z = 0;

                    this.AddRogueFleetUnits(game1.level1.players[i], enemyPositionModifier, enemyPositionModifier, 0);
                }
                else if (game1.level1.players[i].factionName != "neutral")
                {

                    // Any other faction that is not neutral ends up at the point set just below,
                    // not at the polar point computed here.
                    enemyPositionModifier.X = (float)(systemWidth * 0.4f) * (float)Math.Cos((-90) * 2.0f * Math.PI / 360.0);
                    enemyPositionModifier.Y = 0;
                    enemyPositionModifier.Z = (float)(systemWidth * 0.4f) * (float)Math.Sin((-90) * 2.0f * Math.PI / 360.0);

                    // Every faction reaching this branch spawns at (1000000, 0, -1000000), so
                    // several such factions would share that point.
                    enemyPositionModifier.X = 1000000.0f;
                    enemyPositionModifier.Z = -1000000.0f;



                    // Unlike enemy1 and ally1, this group is passed π/2 as the final argument.
                    this.AddRogueFleetUnits(game1.level1.players[i], enemyPositionModifier, enemyPositionModifier, (float)Math.PI / 2);

                    // Only the faction named exactly "player" moves the camera target. Neutral
                    // factions skip every branch, so they get no fleet.
                    if(game1.level1.players[i].factionName == "player")
                    {
                        // Vector3 is a struct, so the assignment copies the point; later loop
                        // iterations that overwrite enemyPositionModifier do not move the camera
                        // target.
                        systemGame.lookAtPoint = enemyPositionModifier;
                    }
                }
             
                
            }








        }


        /// <summary>
        /// Builds the second fortress map with red cloud and fog. Where the first map passes 3 as
        /// the final nebula argument, this one passes 1. It also adds a procedural asteroid map
        /// after the scrap belts. Sun, lighting, spawns and camera are the same as the first map.
        /// </summary>
        public void InitCampaignSkirmishDestroyFortressBase2(Game1 game1, string owner)
        {


            // The whole map is visible from the start, as in the first map.
            game1.fogOfWarOn = false;


            distanceToSun = 150000000;

            // The sun built here is replaced by the one from the normalized direction a few lines
            // down.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, (distanceToSun * new Vector3(.8f, .05f, -.5f)), 5000000000.0f / distanceToSun, 0);
            Vector3 sunPosition = new Vector3(.8f, .05f, -.5f);
            sunPosition.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, (distanceToSun * sunPosition), 5000000000.0f * (2000 / distanceToSun), 0);


            // Same lighting derivation as the first map, so the same systemWidth gives the same
            // light; only the palette below changes.
            float distanceFactor = (float)systemWidth * 2 / (distanceToSun * .1f);
            if (distanceFactor > 1.0f)
            {
                distanceFactor = 1.0f;
            }
            systemLight = new Vector3(.525f, .5f, .375f) * distanceFactor + new Vector3(.22f, .21f, .2f);
            systemLightA = new Vector3(.1f, .1f, .1f) * distanceFactor + new Vector3(.1f, .1f, .1f);
            // Red-tinted cloud and fog; strengths stay at .5, as in the first map.
            systemCloudColor = new Vector3(.25f, .125f, .125f);
            systemCloudStrength = .5f;
            systemFogColor = new Vector3(.5f, .25f, .25f);
            systemFogStrength = .5f;


            // Same 2 x 2 grid of four cluster centres around (-1350000, -50000, -350000), now with
            // 1 as the trailing argument.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(150000f, -50000f, -350000f);
                    nebula1Direction.X -= 1500000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(200000f, 100000f, 200000f)), new Vector2(3000f, 3500f), 12, 1, 1);
                }
            }
            // Single pass on i; adds two tall clusters 10000 apart on Z.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(350000f, 50000f, 250000f);
                    nebula1Direction.X -= 1800000f;
                    Vector3 randomComponent = new Vector3(10000 * i - 50000, 0, 10000 * j - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(50000f, 250000f, 50000f)), new Vector2(2000f, 2500f), 12, 1, 1);
                }
            }
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(-50000f, -50000f, 400000f);
                    nebula1Direction.X -= 1800000f;
                    Vector3 randomComponent = new Vector3(10000 * i - 50000, 0, 10000 * j - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(50000f, 250000f, 50000f)), new Vector2(2000f, 2500f), 12, 1, 1);
                }
            }
            // This block keeps 0 as the trailing argument in both maps.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(50000f, -150000f, 750000f);
                    nebula1Direction.X -= 1600000f;
                    Vector3 randomComponent = new Vector3(10000 * i - 50000, 0, 10000 * j - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(50000f, 250000f, 50000f)), new Vector2(3500f, 4500), 12, 1, 0);
                }
            }
            // Layered pair: the two calls share a centre and differ only in the trailing argument,
            // 1 then 0.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(-550000f, -450000f, -50000f);
                    nebula1Direction.X -= 1000000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(600000f, 100000f, 600000f)), new Vector2(7000f, 7500f), 6, 1, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(600000f, 100000f, 600000f)), new Vector2(7000f, 7500f), 6, 1, 0);


                }
            }
            // Same layered pair, centred at (-1800000, -450000, 600000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebula1Direction = new Vector3(-650000f, -450000f, 750000f);
                    nebula1Direction.X -= 1000000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(600000f, 100000f, 600000f)), new Vector2(7000f, 7500f), 6, 1, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(600000f, 100000f, 600000f)), new Vector2(7000f, 7500f), 6, 1, 0);


                }
            }
            // Still uses 0, the same as the matching block in the first map.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebula1Direction = new Vector3(-50000f, -50000f, -550000f);
                    nebula1Direction.X -= 1000000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(100000f, 50000f, 100000f)), new Vector2(3000f, 3500f), 6, 1, 0);
                }
            }
            // Two clusters at X = -900000 and -600000; the trailing argument is 1 here, where the
            // first map uses 3.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebula1Direction = new Vector3(650000f, -200000f, 650000f);
                    nebula1Direction.X -= 1400000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(200000f, 50000f, 200000f)), new Vector2(5000f, 6500), 6, 1, 1);
                }
            }
            // Two clusters at X = -500000 and -200000, Z = -100000.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebula1Direction = new Vector3(650000f, -150000f, 50000f);
                    nebula1Direction.X -= 1000000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(200000f, 50000f, 200000f)), new Vector2(4000f, 4500), 6, 1, 1);
                }
            }
            // Centres at X = -200000 and +100000, Z = 400000.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebula1Direction = new Vector3(650000f, -150000f, 550000f);
                    nebula1Direction.X -= 700000f;
                    Vector3 randomComponent = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (nebula1Direction + randomComponent), new Vector3(0, 0, 0), (new Vector3(200000f, 50000f, 200000f)), new Vector2(4000f, 4500), 6, 1, 1);
                }
            }

            // The same two scrap belts as the first map, 100000 apart on X.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f, new Vector3(800000.0f, -35000.0f, -800000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f, new Vector3(900000.0f, -35000.0f, -800000.0f), this);
            // The asteroid map is the only scenery this map adds beyond the first one; it is
            // created after the belts.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.05f, 10000, 2.0f, this);

            // Non-neutral players are reset to tech level 1, as in the first map.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random rand = new Random(game1.RandomSeed());

            // Reused spawn vector; each branch below overwrites X and Z and leaves Y at 0.
            Vector3 enemyPositionModifier = new Vector3(1250000, 0, 0);
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    factionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName == "enemy1")
                {
                    enemyPositionModifier.X = 1600000.0f * (float)Math.Cos(90 * 2 * Math.PI / 360.0);
                    enemyPositionModifier.Y = 0;
                    enemyPositionModifier.Z = 1600000.0f * (float)Math.Sin(90 * 2 * Math.PI / 360.0);



                    // enemy1 again spawns at (-2000000, 0, 0); the polar values above are
                    // overwritten.
                    enemyPositionModifier.X = -2000000.0f;
                    enemyPositionModifier.Z = 0;

                    this.AddRogueFleetUnits(game1.level1.players[i], enemyPositionModifier, enemyPositionModifier, 0);

                }
                else if (game1.level1.players[i].factionName == "ally1")
                {
                    enemyPositionModifier.X = (float)(systemWidth * 0.6f) * (float)Math.Cos(135 * 2 * Math.PI / 360.0);
                    enemyPositionModifier.Y = 0;
                    enemyPositionModifier.Z = (float)(systemWidth * 0.6f) * (float)Math.Sin(135 * 2 * Math.PI / 360.0);

                    // ally1 spawns at (2000000, 0, 0), mirroring enemy1 across the origin.
                    enemyPositionModifier.X = 2000000.0f;
                    enemyPositionModifier.Z = 0;

                    this.AddRogueFleetUnits(game1.level1.players[i], enemyPositionModifier, enemyPositionModifier, 0);
                }
                else if (game1.level1.players[i].factionName != "neutral")
                {

                    enemyPositionModifier.X = (float)(systemWidth * 0.4f) * (float)Math.Cos((-90) * 2.0f * Math.PI / 360.0);
                    enemyPositionModifier.Y = 0;
                    enemyPositionModifier.Z = (float)(systemWidth * 0.4f) * (float)Math.Sin((-90) * 2.0f * Math.PI / 360.0);

                    // All remaining non-neutral factions share (1000000, 0, -1000000).
                    enemyPositionModifier.X = 1000000.0f;
                    enemyPositionModifier.Z = -1000000.0f;



                    // This group gets a final argument of π/2, while enemy1 and ally1 get 0.
                    this.AddRogueFleetUnits(game1.level1.players[i], enemyPositionModifier, enemyPositionModifier, (float)Math.PI / 2);

                    if (game1.level1.players[i].factionName == "player")
                    {
                        // The camera target is copied from the player's spawn point; neutral
                        // factions never reach this branch.
                        systemGame.lookAtPoint = enemyPositionModifier;
                    }
                }


            }

        }


    }
}
