/*
 * Builds the two cloud campaign maps by filling the shared SolarSystem state: sky and fog colours,
 * lighting, seeded cloud layers, floating platforms, a sun billboard, nebula clusters, and the
 * starting fleets of the players already loaded into game1.level1. Each init method runs the same
 * fixed sequence, writing fields such as systemLight, Sun and systemGame.lookAtPoint and
 * registering scenery through the static BackgroundPlane2 helpers. Both methods read systemWidth
 * and game1.level1.players, so those must be set before either is called. Level 2 differs from
 * level 1 only in its platform grid and in the direction in which fleets are placed around the
 * spawn circle.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// information about a view of the stars
    /// </summary>
    public partial class SolarSystem
    {
        /// <summary>
        /// Sets up the first cloud level as a terrestrial map with fog of war off, then adds
        /// clouds, a full 3x3 platform grid, the sun, light, nebulae, tech levels and fleets, in
        /// that order; the light block reads distanceToSun, so the sun block has to come first.
        /// </summary>
        public void InitCampaignCloudLevel1(Game1 game1, string owner) //this has to be run after the players are loaded(/defined)
        {
            isTerrestrialMap = true;

            game1.fogOfWarOn = false;

            systemCloudColor = new Vector3(0.5f, 0.5f, 1.0f);
            systemCloudStrength = 1.0f;
            systemFogColor = new Vector3(0.25f, 0.25f, 1.0f);
            systemFogStrength = 0.5f;

            systemLight = new Vector3(0.55f, 0.525f, 0.5f);

            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);


            // The generator is seeded from the game, so the same seed gives the same cloud layout;
            // reordering or adding any rand.Next call below shifts every later random value and
            // changes the layout.
            Random rand = new Random(game1.RandomSeed());


            //spawn a bunch of clouds that are at various levels
            //the clouds stay away from the center
            Vector3 cloudPosition = new Vector3(0.0f, 0, 0);
            // Four random columns, each with three cloud sets at heights Y = 150000, 0 and -150000
            // (j = -1, 0, 1), giving 12 sets spread over the square from -systemWidth/2 to
            // systemWidth/2.
            for (int i = 0; i < 4; i++)
            {
                cloudPosition = new Vector3(systemWidth / 2, 0, 0);

                //pick a direction
                cloudPosition.X = rand.Next(-systemWidth / 2, systemWidth / 2);
                // X and Z replace the start X set just above; rand.Next excludes its upper bound,
                // so a coordinate can reach -systemWidth/2 but stays below +systemWidth/2.
                cloudPosition.Z = rand.Next(-systemWidth / 2, systemWidth / 2);

                //both sides above the center
                for (int j = -1; j < 2; j++)
                {
                    // Integer draw from 14000 to 23999, stored as a float and passed to AddClouds
                    // as its height strength.
                    float heightStrength = rand.Next(14000, 24000);
                    cloudPosition.Y = -j * 150000;

                    float cloudTransparency = 0.35f;
                    Vector3 cloudColor = new Vector3(1.0f, 1.0f, 1.0f);

                    // Scaling white by 0.75 gives a light grey of (0.75, 0.75, 0.75).
                    cloudColor = cloudColor * 0.75f;

                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, heightStrength, 4, cloudColor, cloudTransparency);
                }
            }

            //make the clouds more like stratus clouds
            cloudPosition = new Vector3(0.0f, 0, 0);
            // Ten centred layers stacked downward at Y = 0, -100000, down to -900000, one layer
            // per 100000 units.
            for (int i = 0; i < 10; i++)
            {
                float heightStrength = rand.Next(40000, 60000);
                cloudPosition.Y = -i * 100000;

                float cloudTransparency = 1.0f;
                Vector3 cloudColor = new Vector3(0.35f, 0.35f, 0.6f);

                // The top five layers (Y from 0 to -400000) are drawn at transparency 0.5 and the
                // lower five at 1.0; the colour is the same in both cases.
                if (i < 5)
                {
                    cloudTransparency = 0.5f;
                    cloudColor = new Vector3(0.35f, 0.35f, 0.6f);
                }

                BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, heightStrength, 4, cloudColor, cloudTransparency);
            }

            //make fewer clouds close to the broken platforms
            for (int i = 0; i < 5; i++)
            {
                cloudPosition = new Vector3(systemWidth / 2, 0, 0);

                //pick a direction
                cloudPosition.X = rand.Next(-systemWidth / 2, systemWidth / 2);
                cloudPosition.Z = rand.Next(-systemWidth / 2, systemWidth / 2);

                // Only j = 7, 8 and 9 are used, so each of the five columns gets sets at Y =
                // -700000, -800000 and -900000, the depth of the lowest stratus layers.
                for (int j = 7; j < 10; j++)
                {
                    float heightStrength = rand.Next(14000, 26000);
                    cloudPosition.Y = -j * 100000;

                    float cloudTransparency = 0.5f;
                    Vector3 cloudColor = new Vector3(0.6f, 0.35f, 0.35f);
                    // (0.6, 0.35, 0.35) times 0.25 gives a dark reddish (0.15, 0.0875, 0.0875).
                    cloudColor = cloudColor * 0.25f;

                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, heightStrength, 4, cloudColor, cloudTransparency);
                }
            }

            // Nine platforms on a 3x3 grid spaced 900000 apart in X and Z, all at Y = -50000 with
            // zero rotation and the same last two arguments (150, 1).
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(900000.0f, -50000, 0), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(0.0f, -50000, 0), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-900000.0f, -50000, 0), new Vector3(0, 0, 0), 150, 1);

            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(900000.0f, -50000, 900000.0f), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(0.0f, -50000, 900000.0f), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-900000.0f, -50000, 900000.0f), new Vector3(0, 0, 0), 150, 1);

            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(900000.0f, -50000, -900000.0f), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(0.0f, -50000, -900000.0f), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-900000.0f, -50000, -900000.0f), new Vector3(0, 0, 0), 150, 1);


            // Set before the sun and light code, both of which read it.
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / (distanceToSun), 0);
             //* 100 makes the sun appear the correct size, however, it seems appropriate to use a smaller sun near the center of a level


            Vector3 sunH = new Vector3(0.8f, 0.05f, -0.5f);
            // Normalizing makes the sun sit at exactly distanceToSun from the origin along this
            // direction, mostly along +X and -Z and slightly raised.
            sunH.Normalize();
            Sun = new SunBillboardEffect();
            // The size argument scales as 1 / distanceToSun, so moving the sun farther away makes
            // its billboard smaller.
            Sun.Initialize(game1, distanceToSun * sunH, (5000000000) * (2000 / (distanceToSun)), 0);


            //the light on a map is brighter near the center of a level
            float lightIntensity = systemWidth * 2 / (distanceToSun * 0.1f);
            // Light intensity grows with map width relative to a tenth of the sun distance and is
            // capped at 1; with distanceToSun = 150000000 and systemWidth = 3000000 it is 6000000
            // / 15000000 = 0.4.
            if (lightIntensity > 1.0f)
            {
                lightIntensity = 1.0f;
            }

            // Overwrites the earlier light values: with intensity 0.4 systemLight is (0.43, 0.41,
            // 0.35), at the cap of 1 it is (0.745, 0.71, 0.575), and systemLightA goes from 0.1 to
            // 0.2 per channel.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightIntensity + new Vector3(0.22f, 0.21f, 0.20f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightIntensity + new Vector3(0.1f, 0.1f, 0.1f); 



            //generate a lot of nebula clusters
            for (int i = 0; i < 1; i++)
            {
                // With i fixed at 0 the X shift is -150000, and j = 0 and 1 give centres (-150000,
                // -250000, -300000) and (-150000, -250000, 300000).
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaClusterOffset = new Vector3(0.0f, -250000.0f, -300000.0f);
                    Vector3 nebulaClusterOffsetB = new Vector3(300000 * i - 150000, 0, 600000 * j);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaClusterOffset + nebulaClusterOffsetB, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                    // Repeats the call above with identical arguments, so each of the two centres
                    // receives two clusters.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaClusterOffset + nebulaClusterOffsetB, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);

                }
            }



            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    // With i = 0 the shift of -150000 puts this cluster at (850000, -450000,
                    // -200000).
                    Vector3 nebulaClusterOffset = new Vector3(1000000.0f, -450000.0f, -200000.0f);
                    Vector3 nebulaClusterOffsetB = new Vector3(300000 * i - 150000, 0, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaClusterOffset + nebulaClusterOffsetB, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                }
            }

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    // The mirrored cluster lands at (-1150000, -450000, 200000).
                    Vector3 nebulaClusterOffset = new Vector3(-1000000.0f, -450000.0f, 200000.0f);
                    Vector3 nebulaClusterOffsetB = new Vector3(300000 * i - 150000, 0, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaClusterOffset + nebulaClusterOffsetB, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                }
            }

            // Every player not named "neutral", observers included, starts this level at tech
            // level 1.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }




            // The camera look-at point starts at (1.25e6, 0, 0).
            Vector3 shipPos = new Vector3(1.25e06f, 0, 0);
            systemGame.lookAtPoint = shipPos;

            float angleOfSpawning = 0;

            //exclude the observer from this since it is not actually in the level
            int numEnemies = game1.level1.players.Count;
            // The count drops by one only when the player at index 1 is an observer; an observer
            // at any other index is still counted. With four players and an observer at index 1,
            // numEnemies is 3.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    numEnemies--;
                }
            }

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                // Fleets spawn only for players who are neither neutral nor observers, and only
                // those players advance the spawn angle.
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                        // Places the fleet on a circle of radius 1.7e6 in the XZ plane, with Z =
                        // -sin so that increasing angles go one way around the circle.
                        shipPos.X = 1.7e06f*(float)Math.Cos(angleOfSpawning);
                        shipPos.Y = 0;
                        shipPos.Z = -1.7e06f * (float)Math.Sin(angleOfSpawning);


                        // Factions "enemy2" and "enemy1" ignore the circle and start near the map
                        // centre, at (-10, 0, -10) and (10, 0, 10).
                        if (game1.level1.players[i].factionName == "enemy2")
                        {
                            shipPos.X = -10;
                            shipPos.Z = -10;
                        }

                        if (game1.level1.players[i].factionName == "enemy1")
                         {
                            shipPos.X = 10;
                            shipPos.Z = 10;
                         }


                        // The same position is passed for both position arguments, along with the
                        // current spawn angle.
                        AddRogueFleetUnits(game1.level1.players[i], shipPos, shipPos, angleOfSpawning);

                    // The angle step is 2π / (numEnemies - 1); with numEnemies 3 the step is π, so
                    // the first two circle fleets sit at angle 0 (1.7e6, 0, 0) and angle π
                    // (-1.7e6, 0, about 0). The step is skipped when the level has exactly one
                    // player.
                    if ((game1.level1.players.Count - 1) != 0)
                        angleOfSpawning += 2 * 3.14159265f / (float)(numEnemies - 1);
                    }
                shipPos += new Vector3(1.0e+05f, 0, 0);

            }
        }



        /// <summary>
        /// Same sequence as InitCampaignCloudLevel1 (same colours, clouds, sun, light, nebulae,
        /// tech levels and fleet rules), but with a seven-platform layout and spawn angles that run
        /// the opposite way around the circle.
        /// </summary>
        public void InitCampaignCloudLevel2(Game1 game1, string owner) //this has to be run after the players are loaded(/defined)
        {
            isTerrestrialMap = true;

            game1.fogOfWarOn = false;

            systemCloudColor = new Vector3(0.5f, 0.5f, 1.0f);
            systemCloudStrength = 1.0f;
            systemFogColor = new Vector3(0.25f, 0.25f, 1.0f);
            systemFogStrength = 0.5f;

            systemLight = new Vector3(0.55f, 0.525f, 0.5f);

            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);


            // The cloud loops below draw in the same order as in level 1, so the same seed gives
            // the same cloud layout on both levels.
            Random rand = new Random(game1.RandomSeed());


            //spawn a bunch of clouds that are at various levels
            //the clouds stay away from the center
            Vector3 cloudPosition = new Vector3(0.0f, 0, 0);
            for (int i = 0; i < 4; i++)
            {
                cloudPosition = new Vector3(systemWidth / 2, 0, 0);

                //pick a direction
                cloudPosition.X = rand.Next(-systemWidth / 2, systemWidth / 2);
                cloudPosition.Z = rand.Next(-systemWidth / 2, systemWidth / 2);

                //both sides above the center
                for (int j = -1; j < 2; j++)
                {
                    float heightStrength = rand.Next(14000, 24000);
                    cloudPosition.Y = -j * 150000;

                    float cloudTransparency = 0.35f;
                    Vector3 cloudColor = new Vector3(1.0f, 1.0f, 1.0f);

                    cloudColor = cloudColor * 0.75f;

                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, heightStrength, 4, cloudColor, cloudTransparency);
                }
            }

            //make the clouds more like stratus clouds
            cloudPosition = new Vector3(0.0f, 0, 0);
            for (int i = 0; i < 10; i++)
            {
                float heightStrength = rand.Next(40000, 60000);
                cloudPosition.Y = -i * 100000;

                float cloudTransparency = 1.0f;
                Vector3 cloudColor = new Vector3(0.35f, 0.35f, 0.6f);

                if (i < 5)
                {
                    cloudTransparency = 0.5f;
                    cloudColor = new Vector3(0.35f, 0.35f, 0.6f);
                }

                BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, heightStrength, 4, cloudColor, cloudTransparency);
            }

            //make fewer clouds close to the broken platforms
            for (int i = 0; i < 5; i++)
            {
                cloudPosition = new Vector3(systemWidth / 2, 0, 0);

                //pick a direction
                cloudPosition.X = rand.Next(-systemWidth / 2, systemWidth / 2);
                cloudPosition.Z = rand.Next(-systemWidth / 2, systemWidth / 2);

                for (int j = 7; j < 10; j++)
                {
                    float heightStrength = rand.Next(14000, 26000);
                    cloudPosition.Y = -j * 100000;

                    float cloudTransparency = 0.5f;
                    Vector3 cloudColor = new Vector3(0.6f, 0.35f, 0.35f);
                    cloudColor = cloudColor * 0.25f;

                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, cloudPosition, 0, heightStrength, 4, cloudColor, cloudTransparency);
                }
            }

            // Only the west platform of the middle row is kept; together with the six platforms of
            // the +Z and -Z rows this makes seven, with the last argument 2 on the three
            // middle-column/middle-row platforms and 1 on the four corners.
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-900000, -50000, 0), new Vector3(0, 0, 0), 150, 2);

            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(900000.0f, -50000, 900000.0f), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(0.0f, -50000, 900000.0f), new Vector3(0, 0, 0), 150, 2);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-900000.0f, -50000, 900000.0f), new Vector3(0, 0, 0), 150, 1);

            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(900000.0f, -50000, -900000.0f), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(0.0f, -50000, -900000.0f), new Vector3(0, 0, 0), 150, 2);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-900000.0f, -50000, -900000.0f), new Vector3(0, 0, 0), 150, 1);


            // Read by both the sun placement and the light intensity formula below.
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / (distanceToSun), 0);
            //* 100 makes the sun appear the correct size, however, it seems appropriate to use a smaller sun near the center of a level


            Vector3 sunH = new Vector3(0.8f, 0.05f, -0.5f);
            sunH.Normalize();
            Sun = new SunBillboardEffect();
            // As in level 1, the sun sits at distanceToSun along the normalized direction, with a
            // size that scales as 1 / distanceToSun.
            Sun.Initialize(game1, distanceToSun * sunH, (5000000000) * (2000 / (distanceToSun)), 0);


            //the light on a map is brighter near the center of a level
            float lightIntensity = systemWidth * 2 / (distanceToSun * 0.1f);
            // Capped at 1, so maps wider than 7500000 units (at this sun distance) all get
            // full-intensity light.
            if (lightIntensity > 1.0f)
            {
                lightIntensity = 1.0f;
            }

            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightIntensity + new Vector3(0.22f, 0.21f, 0.20f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightIntensity + new Vector3(0.1f, 0.1f, 0.1f);



            //generate a lot of nebula clusters
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaClusterOffset = new Vector3(0.0f, -250000.0f, -300000.0f);
                    Vector3 nebulaClusterOffsetB = new Vector3(300000 * i - 150000, 0, 600000 * j);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaClusterOffset + nebulaClusterOffsetB, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaClusterOffset + nebulaClusterOffsetB, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);

                }
            }



            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebulaClusterOffset = new Vector3(1000000.0f, -450000.0f, -200000.0f);
                    Vector3 nebulaClusterOffsetB = new Vector3(300000 * i - 150000, 0, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaClusterOffset + nebulaClusterOffsetB, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                }
            }

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebulaClusterOffset = new Vector3(-1000000.0f, -450000.0f, 200000.0f);
                    Vector3 nebulaClusterOffsetB = new Vector3(300000 * i - 150000, 0, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaClusterOffset + nebulaClusterOffsetB, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                }
            }

            // All non-neutral players, observers included, get tech level 1, the same as in level
            // 1.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }




            Vector3 shipPos = new Vector3(1.25e06f, 0, 0);
            systemGame.lookAtPoint = shipPos;

            float angleOfSpawning = 0;

            //exclude the observer from this since it is not actually in the level
            int numEnemies = game1.level1.players.Count;
            // Only an observer at index 1 reduces the count used for the angle step.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    numEnemies--;
                }
            }

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    shipPos.X = 1.7e06f * (float)Math.Cos(angleOfSpawning);
                    shipPos.Y = 0;
                    // Z uses +sin here and -sin in level 1, so the same sequence of angles places
                    // fleets mirrored across the X axis: angle π/2 gives Z = 1.7e6 here and -1.7e6
                    // in level 1.
                    shipPos.Z = 1.7e06f * (float)Math.Sin(angleOfSpawning);


                    // Faction "enemy2" ignores the circle and starts near the centre at (-10, 0,
                    // -10).
                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        shipPos.X = -10;
                        shipPos.Z = -10;
                    }

                    // Faction "enemy1" starts just opposite enemy2, at (10, 0, 10).
                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        shipPos.X = 10;
                        shipPos.Z = 10;
                    }


                    // The spawn angle passed along is the same angle that set this fleet's
                    // position on the circle.
                    AddRogueFleetUnits(game1.level1.players[i], shipPos, shipPos, angleOfSpawning);

                    // Same step rule as level 1: 2π / (numEnemies - 1), applied only when there is
                    // more than one player.
                    if ((game1.level1.players.Count - 1) != 0)
                        angleOfSpawning += 2 * 3.14159265f / (float)(numEnemies - 1);
                }
                shipPos += new Vector3(1.0e+05f, 0, 0);

            }
        }

    }
}
