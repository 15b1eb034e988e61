/*
 * Builds two terrestrial campaign maps on SolarSystem by filling the scene with seeded cloud
 * layers, sun and moon billboards, lighting, dust nebulas and floating platforms, then placing
 * each fighting player's fleet. Both methods follow one fixed order: cloud and fog fields first,
 * then clouds drawn from a Random seeded by the game, then sun and moon, then lighting scaled by
 * systemWidth, nebulas, tech levels, and last the fleets via AddRogueFleetUnits. They differ in
 * platform layout and in how fleet positions are picked: a 1,700,000 m ring with two fixed
 * factions in the first, and opposite sides at a third of systemWidth in the second, which also
 * turns fog of war off.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Sets up the first trap-clouds map by writing the shared system fields (cloud, fog,
        /// light, Sun, distanceToSun), replacing whatever an earlier map setup left in them, and
        /// adding clouds, platforms, nebulas and fleets.
        /// </summary>
        public void InitCampaignTrapClouds1(Game1 game1, string owner)
        {
            //Units are in meters (not km!)
            isTerrestrialMap = true;
            // Cloud and fog tints are RGB in 0..1, and the fog is half as strong as the clouds.
            systemCloudColor = new Vector3(1.0f, 0.5f, 0.5f);
            systemCloudStrength = 1f;
            systemFogColor = new Vector3(1.0f, 0.25f, 0.25f);
            systemFogStrength = 0.5f;

            //DUNE
            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

            //cloud formations
            Random rand = new Random(game1.RandomSeed());


            //low clouds
            Vector3 randomPosition = new Vector3(0, 0, 0);
            // rand is seeded from game1.RandomSeed(), so a given seed always yields the same
            // layout, but only while the number and order of rand.Next calls below stay the same;
            // adding or reordering a call shifts every later cloud.
            for (int j = 0; j < 4; j++) //clouds
            {
                randomPosition = new Vector3(systemWidth / 2, 0, 0);
                // Random.Next excludes its upper bound, so X and Z fall in [-systemWidth/2,
                // systemWidth/2); a negative systemWidth makes the lower bound exceed the upper
                // and Next throws, and zero always yields 0.
                randomPosition.X = rand.Next(-systemWidth / 2, systemWidth / 2);
                randomPosition.Z = rand.Next(-systemWidth / 2, systemWidth / 2);
                for (int k = -1; k < 2; k++)
                {
                    float cloudScale = rand.Next(14000, 24000);
                    // k runs -1, 0, 1, giving Y = 150000, 0 and -150000, so each of the four
                    // columns stacks three clouds 150 km apart, twelve in all.
                    randomPosition.Y = -k * 150000;
                    float cloudRotationSpeed = 0.35f;

                    //Jungle
                    Vector3 cloudColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // Scaling white by 0.75 gives a light grey of (0.75, 0.75, 0.75).
                    cloudColor *= 0.75f;

                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, randomPosition, 0, cloudScale, 4, cloudColor, cloudRotationSpeed);
                }
            }

            // A single column at the origin: X and Z stay 0 and only Y changes, descending from 0
            // to -900000 in 100000 steps.
            randomPosition = new Vector3(0, 0, 0);
            for (int j = 0; j < 10; j++) //clouds
            {
                float cloudScale = rand.Next(40000, 60000);
                randomPosition.Y = -j * 100000;
                float cloudRotationSpeed = 1.0f;
                Vector3 cloudColor = new Vector3(0.35f, 0.35f, 0.6f);
                // The upper five layers (Y 0 to -400000) are reddish and turn at half speed, while
                // the lower five stay bluish at full speed.
                if (j < 5)
                {
                    cloudRotationSpeed = 0.5f;
                    cloudColor = new Vector3(0.6f, 0.35f, 0.35f);
                }

                BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, randomPosition, 0, cloudScale, 4, cloudColor, cloudRotationSpeed);
            }

            for (int j = 0; j < 5; j++) //clouds
            {
                randomPosition = new Vector3(systemWidth / 2, 0, 0);
                randomPosition.X = rand.Next(-systemWidth / 2, systemWidth / 2);
                randomPosition.Z = rand.Next(-systemWidth / 2, systemWidth / 2);
                // k = 7, 8, 9 puts these five columns at Y -700000, -800000 and -900000, the same
                // depths as the lowest central layers.
                for (int k = 7; k < 10; k++)
                {
                    float cloudScale = rand.Next(14000, 26000);
                    randomPosition.Y = -k * 100000;
                    float cloudRotationSpeed = 0.5f;
                    Vector3 cloudColor = new Vector3(0.6f, 0.35f, 0.35f);
                    // Multiplying by 0.25 darkens the red tint to (0.15, 0.0875, 0.0875).
                    cloudColor *= 0.25f;

                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, randomPosition, 0, cloudScale, 4, cloudColor, cloudRotationSpeed);
                }
            }

            // Seven platforms sit on a common plane at Y = -50000, between the top cloud layers at
            // 0 and -150000; the last two arguments are passed through unchanged to AddPlatform.
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1800000, -50000, 800000), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1400000, -50000, -200000), new Vector3(0, 0, 0), 125, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(800000, -50000, 800000), new Vector3(0, 0, 0), 100, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(200000, -50000, -600000), new Vector3(0, 0, 0), 150, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-700000, -50000, -100000), new Vector3(0, 0, 0), 100, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-1400000, -50000, -200000), new Vector3(0, 0, 0), 125, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-600000, -50000, 800000), new Vector3(0, 0, 0), 100, 1);

            // 15 * 10,000,000 gives 150,000,000 m.
            distanceToSun = 1f * 15 * 10000000.0f;
            Sun = new SunBillboardEffect();
            // The direction vector is not normalized, so this billboard sits at (1.2e8, 7.5e6,
            // -7.5e7), about 0.945 of distanceToSun away; its third argument is 5e9 / 1.5e8 ≈
            // 33.3.
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            //MOON
            Vector3 moonDirection = new Vector3(0.8f * 1.0f, 0.05f, -0.5f);
            // Same direction as the sun, but normalized (its length before this is about 0.945),
            // so the moon lands exactly distanceToSun away, slightly beyond the first billboard.
            moonDirection.Normalize();

            // Sun is assigned a fresh billboard here and from now on refers to this one; its third
            // argument works out to 5e9 * 2000 / 1.5e8 ≈ 66,667.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * moonDirection, 5000000000.0f * (2000.0f / distanceToSun), 0);

            // factor is systemWidth * 2 / 15,000,000, capped at 1; for example, a systemWidth of
            // 3,000,000 gives 0.4, and any width of 7,500,000 or more gives 1.
            float factor = systemWidth * 2 / (distanceToSun * 0.1f);
            if (factor > 1)
                factor = 1;
            // With factor 0.4 the diffuse light is (0.43, 0.41, 0.35), and at factor 1 it peaks at
            // (0.745, 0.71, 0.575); for factors between 0 and 1 the ambient term ranges from 0.1
            // to 0.2 per channel.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * factor + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * factor + new Vector3(0.1f, 0.1f, 0.1f);

            {
                //Nebulas
                for (int j = 0; j < 1; j++)
                {
                    // With j fixed at 0 the X offset is -150000, and i = 0, 1 shifts Z by 0 and
                    // 600000, so the clusters centre on (-150000, -250000, -300000) and (-150000,
                    // -250000, 300000); each position receives two AddNebulaCluster calls with the
                    // same arguments.
                    for (int i = 0; i < 2; i++)
                    {
                        //DUST
                        Vector3 nebulaCenter = new Vector3(0, -250000, -300000);
                        int nebulaOffsetX = 300000 * j - 150000;
                        int nebulaOffsetY = 600000 * i;
                        Vector3 nebulaOffset = new Vector3(nebulaOffsetX, 0, nebulaOffsetY);
                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);

                        ////GAS
                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                    }
                }
                for (int j = 0; j < 1; j++)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        //DUST
                        Vector3 nebulaCenter = new Vector3(1000000, -450000, -200000);
                        // With j = 0 this centre ends up at (850000, -450000, -200000).
                        int nebulaOffsetX = 300000 * j - 150000;
                        int nebulaOffsetY = 0;
                        Vector3 nebulaOffset = new Vector3(nebulaOffsetX, 0, nebulaOffsetY);
                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                    }
                }
                for (int j = 0; j < 1; j++)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        //DUST
                        Vector3 nebulaCenter = new Vector3(-1000000, -450000, 200000);
                        // With j = 0 this centre ends up at (-1150000, -450000, 200000).
                        int nebulaOffsetX = 300000 * j - 150000;
                        int nebulaOffsetY = 0;
                        Vector3 nebulaOffset = new Vector3(nebulaOffsetX, 0, nebulaOffsetY);
                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                    }
                }
            }

            // Every player not named neutral, observers included, starts at tech level 1.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Vector3 clusterPosition = new Vector3(1250000, 0, 0);
            // The camera target is set to (1250000, 0, 0) before the fleets are placed, and this
            // method does not move it afterwards.
            systemGame.lookAtPoint = clusterPosition;
            float fleetAngle = 0;
            int numUnits = game1.level1.players.Count;
            // numUnits counts the players, less one when the player at index 1 is an observer, and
            // the ring step below divides a full turn by numUnits - 1.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    numUnits--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                // Only non-neutral, non-observer players get a fleet, and only they advance
                // fleetAngle, so fighting players take the ring slots in list order.
                if ((game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer"))
                {
                    // For example, with four players and no observer at index 1 the step is 2π/3,
                    // so successive fleets land at angles 0, 120° and 240° on a 1,700,000 m
                    // circle, the first at (1700000, 0, 0).
                    clusterPosition.X = 1700000 * (float)Math.Cos(fleetAngle);
                    clusterPosition.Y = 0;
                    clusterPosition.Z = 1700000 * (float)Math.Sin(fleetAngle);

                    // enemy2 finishes at X = Z = -10 and enemy1 at X = Z = 10, both beside the
                    // centre whatever their ring slot, yet each still advances fleetAngle by one
                    // step.
                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        clusterPosition.X = -500000;
                        clusterPosition.Z = -500000;
                        clusterPosition.X = -10;
                        clusterPosition.Z = -10;
                    }
                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        clusterPosition.X = -1250000;
                        clusterPosition.Z = 1250000;
                        clusterPosition.X = 10;
                        clusterPosition.Z = 10;
                    }

                    // The same position is passed for both position arguments, together with the
                    // current angle.
                    AddRogueFleetUnits(game1.level1.players[i], clusterPosition, clusterPosition, fleetAngle);

                    if (game1.level1.players.Count - 1 != 0)
                    {
                        fleetAngle += ((float)System.Math.PI * 2) / (float)(numUnits - 1);
                    }
                }
                clusterPosition += new Vector3(100000.0f, 0.0f, 0.0f);
            }
        }

        /// <summary>
        /// Sets up the fourth gladiator map with the same sky as the trap map, but with four
        /// platforms and two sides facing each other across the centre.
        /// </summary>
        public void InitCampaignGladiator4Clouds(Game1 game1, string owner)
        {
            //Units are in meters (not km!)
            isTerrestrialMap = true;
            // Unlike the trap map, this also writes to game1 itself, turning fog of war off.
            game1.fogOfWarOn = false;
            systemCloudColor = new Vector3(1.0f, 0.5f, 0.5f);
            systemCloudStrength = 1f;
            systemFogColor = new Vector3(1.0f, 0.25f, 0.25f);
            systemFogStrength = 0.5f;

            //DUNE
            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

            //cloud formations
            Random rand = new Random(game1.RandomSeed());


            //low clouds
            Vector3 randomPosition = new Vector3(0, 0, 0);
            // The cloud, sun, moon, lighting and nebula steps from here down match the trap map
            // call for call, so one seed gives the same cloud layout on both maps.
            for (int j = 0; j < 4; j++) //clouds
            {
                randomPosition = new Vector3(systemWidth / 2, 0, 0);
                randomPosition.X = rand.Next(-systemWidth / 2, systemWidth / 2);
                randomPosition.Z = rand.Next(-systemWidth / 2, systemWidth / 2);
                for (int k = -1; k < 2; k++)
                {
                    float cloudScale = rand.Next(14000, 24000);
                    randomPosition.Y = -k * 150000;
                    float cloudRotationSpeed = 0.35f;

                    //Jungle
                    Vector3 cloudColor = new Vector3(1.0f, 1.0f, 1.0f);
                    cloudColor *= 0.75f;

                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, randomPosition, 0, cloudScale, 4, cloudColor, cloudRotationSpeed);
                }
            }

            randomPosition = new Vector3(0, 0, 0);
            for (int j = 0; j < 10; j++) //clouds
            {
                float cloudScale = rand.Next(40000, 60000);
                randomPosition.Y = -j * 100000;
                float cloudRotationSpeed = 1.0f;
                Vector3 cloudColor = new Vector3(0.35f, 0.35f, 0.6f);
                if (j < 5)
                {
                    cloudRotationSpeed = 0.5f;
                    cloudColor = new Vector3(0.6f, 0.35f, 0.35f);
                }

                BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, randomPosition, 0, cloudScale, 4, cloudColor, cloudRotationSpeed);
            }

            for (int j = 0; j < 5; j++) //clouds
            {
                randomPosition = new Vector3(systemWidth / 2, 0, 0);
                randomPosition.X = rand.Next(-systemWidth / 2, systemWidth / 2);
                randomPosition.Z = rand.Next(-systemWidth / 2, systemWidth / 2);
                for (int k = 7; k < 10; k++)
                {
                    float cloudScale = rand.Next(14000, 26000);
                    randomPosition.Y = -k * 100000;
                    float cloudRotationSpeed = 0.5f;
                    Vector3 cloudColor = new Vector3(0.6f, 0.35f, 0.35f);
                    cloudColor *= 0.25f;

                    BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, randomPosition, 0, cloudScale, 4, cloudColor, cloudRotationSpeed);
                }
            }

            // Four platforms at Y = -50000, set closer to the centre than on the trap map.
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(600000, -50000, 600000), new Vector3(0, 0, 0), 75, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(200000, -50000, -500000), new Vector3(0, 0, 0), 100, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-500000, -50000, -100000), new Vector3(0, 0, 0), 75, 1);
            BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-400000, -50000, 600000), new Vector3(0, 0, 0), 75, 1);

            distanceToSun = 1f * 15 * 10000000.0f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            //MOON
            Vector3 moonDirection = new Vector3(0.8f * 1.0f, 0.05f, -0.5f);
            moonDirection.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * moonDirection, 5000000000.0f * (2000.0f / distanceToSun), 0);

            float factor = systemWidth * 2 / (distanceToSun * 0.1f);
            if (factor > 1)
                factor = 1;
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * factor + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * factor + new Vector3(0.1f, 0.1f, 0.1f);

            {
                //Nebulas
                for (int j = 0; j < 1; j++)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        //DUST
                        Vector3 nebulaCenter = new Vector3(0, -250000, -300000);
                        int nebulaOffsetX = 300000 * j - 150000;
                        int nebulaOffsetY = 600000 * i;
                        Vector3 nebulaOffset = new Vector3(nebulaOffsetX, 0, nebulaOffsetY);
                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);

                        ////GAS
                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                    }
                }
                for (int j = 0; j < 1; j++)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        //DUST
                        Vector3 nebulaCenter = new Vector3(1000000, -450000, -200000);
                        int nebulaOffsetX = 300000 * j - 150000;
                        int nebulaOffsetY = 0;
                        Vector3 nebulaOffset = new Vector3(nebulaOffsetX, 0, nebulaOffsetY);
                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                    }
                }
                for (int j = 0; j < 1; j++)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        //DUST
                        Vector3 nebulaCenter = new Vector3(-1000000, -450000, 200000);
                        int nebulaOffsetX = 300000 * j - 150000;
                        int nebulaOffsetY = 0;
                        Vector3 nebulaOffset = new Vector3(nebulaOffsetX, 0, nebulaOffsetY);
                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                    }
                }
            }

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Vector3 clusterPosition = new Vector3(1250000, 0, 0);
            float fleetAngle = (float)Math.PI / 4;
            int numUnits = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    numUnits--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if ((game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer"))
                {
                    // The player's fleet goes at angle 0 and every other fighting faction at π, so
                    // all non-player fleets share the opposite side.
                    if (game1.level1.players[i].factionName == "player")
                    {
                        fleetAngle = 0;
                    }
                    else
                    {
                        fleetAngle = (float)Math.PI;
                    }

                    //Radius is roughly width/3 or distance between platforms
                    clusterPosition.X = 1.0f * (float)Math.Cos(fleetAngle);
                    clusterPosition.Y = 0;
                    clusterPosition.Z = 1.0f * (float)Math.Sin(fleetAngle);
                    clusterPosition.Normalize();
                    // cos and sin already give a unit vector, so the fleet sits systemWidth/3 from
                    // the centre using integer division; for example, 3,000,000 gives (1000000, 0,
                    // 0) for the player and about (-1000000, 0, 0) for the rest.
                    clusterPosition *= systemWidth/3;

                    AddRogueFleetUnits(game1.level1.players[i], clusterPosition, clusterPosition, fleetAngle);

                    if (game1.level1.players.Count - 1 != 0)
                    {
                        fleetAngle += ((float)System.Math.PI * 2) / (float)(numUnits - 1);
                    }
                    if (game1.level1.players[i].factionName == "player")
                    {
                        // The camera target follows the player's fleet and is set after that fleet
                        // is added; if more than one faction is named player, the last one in the
                        // list wins.
                        systemGame.lookAtPoint = clusterPosition;
                    }
                }
            }
        }
    }
}
