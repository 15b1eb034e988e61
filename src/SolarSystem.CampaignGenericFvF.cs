/*
 * Builds the sky, lighting, background nebulae and starting fleet positions for three campaign
 * scenarios on this SolarSystem. Each initializer runs the same sequence. It sets distanceToSun
 * and builds the Sun from it, then derives light strength from systemWidth and sets cloud and fog
 * colors. Next it registers nebula clusters with BackgroundPlane2 in short nested loops and may
 * seed asteroid or scrap fields through systemGame.level1.asteroidGenerator. Last, it walks
 * game1.level1.players and hands each combatant a position and angle through AddRogueFleetUnits.
 * The three methods differ in colors, nebula centers and arguments, and which field generator they
 * call.
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// First scenario: a green-tinted cloud and fog, seven nebula groups whose last integer
        /// argument is 3 or 0, and the fleet ring. Of the three initializers, only this one creates
        /// no asteroid or scrap field.
        /// </summary>
        public void InitCampaignGenericFvF1(Game1 game1, string owner)
        {
            // Must come first, because both Sun.Initialize calls and the xscale2 light factor
            // below read it.
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / distanceToSun, (int)0);

            Vector3 toSun = new Vector3(0.8f, 0.05f, -0.5f);
            // Normalizing lets distanceToSun alone set how far the Sun sits; the raw vector has a
            // length of about 0.945.
            toSun.Normalize();

            Sun = new SunBillboardEffect();
            // The Sun is placed at distanceToSun along toSun. Its size argument is 5000000000 ×
            // 2000 / 150000000 ≈ 66,667 and falls in inverse proportion if distanceToSun grows.
            Sun.Initialize(game1, distanceToSun * toSun, 5000000000 * (2000f / distanceToSun), (int)0);


            // Compares system width with a tenth of the sun distance: systemWidth × 2 /
            // 15,000,000. A systemWidth of 3,750,000 gives 0.5, and any width of 7,500,000 or more
            // is capped to 1 below.
            float xscale2 = systemWidth * 2 / (distanceToSun * 0.1f);
            if (xscale2 > 1f)
            {
                xscale2 = 1.0f;
            }



            // Direct light is a fixed base plus a warm part scaled by xscale2. At 0.5 it gives
            // (0.4825, 0.46, 0.3875) and at the cap (0.745, 0.71, 0.575). For xscale2 between 0
            // and 1, systemLightA runs from 0.1 to 0.2 per channel.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * xscale2 + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * xscale2 + new Vector3(0.1f, 0.1f, 0.1f);
            // Cloud and fog both lean green in this scenario, with strength 0.5 for each.
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.25f, 0.5f, 0.15f);
            systemFogStrength = 0.5f;


            // One loop index takes a single value, so each block runs twice and adds two clusters,
            // or four where the body makes two calls. Small groups offset the pair by 10,000 in Z,
            // wide groups by 300,000.
            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(350000, 50000, 250000);
                    // The center becomes (-50000, 50000, 250000). With offsets (-50000, 0, -50000)
                    // and (-50000, 0, -40000), the clusters land at (-100000, 50000, 200000) and
                    // (-100000, 50000, 210000).
                    clusterCenter.X -= 400000;

                    Vector3 randomoffset = new Vector3(j * 10000 - 50000, 0, k * 10000 - 50000);

                    // Only the position changes between iterations; every other argument is fixed
                    // for the group. The final integer is 3 here and 0 in the next group, and its
                    // effect is decided inside AddNebulaCluster.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(2000,2500), 12, 1.0f, 3);
                }
            }

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(50000, -150000, 750000);
                    // After the shift the center is (450000, -150000, 750000), so the pair sits at
                    // (400000, -150000, 700000) and (400000, -150000, 710000).
                    clusterCenter.X += 400000;

                    Vector3 randomoffset = new Vector3(j * 10000 - 50000, 0, k * 10000 - 50000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(3500, 4500), 12, 1.0f, 0);
                }
            }

            

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(-550000, -450000, -50000);
                    // Wide group centered at (-1150000, -450000, -50000). The X offset of -150000
                    // and Z offsets of ±150000 give (-1300000, -450000, -200000) and (-1300000,
                    // -450000, 100000).
                    clusterCenter.X -= 600000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);

                    // Two clusters share each position, with identical arguments except the last
                    // integer (3 and then 0), so four clusters are layered over two spots.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 3);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }
            

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    

                    Vector3 clusterCenter = new Vector3(-650000, -450000, 750000);

                    // After the shift the center is (-1450000, -450000, 750000), putting the pair
                    // at X -1600000 with Z 600000 and 900000.
                    clusterCenter.X -= 800000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 3);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            // Here j takes two values and k one, so the pair spreads along X (-150000 and +150000)
            // while Z stays at -150000.
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 1; k++)
                {

                    Vector3 clusterCenter = new Vector3(-50000, -50000, -550000);
                    // The center (-750000, -50000, -550000) yields clusters at (-900000, -50000,
                    // -700000) and (-600000, -50000, -700000).
                    clusterCenter.X -= 700000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000,3500), 6, 1.0f, 0);
                }
            }

            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 1; k++)
                {

                    Vector3 clusterCenter = new Vector3(650000, -150000, 50000);
                    // The center (50000, -150000, 50000) yields (-100000, -150000, -100000) and
                    // (200000, -150000, -100000).
                    clusterCenter.X -= 600000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000, 4500), 6, 1.0f, 3);
                }
            }
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 1; k++)
                {

                    Vector3 clusterCenter = new Vector3(650000, -150000, 550000);
                    // The center (-50000, -150000, 550000) yields (-200000, -150000, 400000) and
                    // (100000, -150000, 400000).
                    clusterCenter.X -= 700000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000, 4500), 6, 1.0f, 3);
                }
            }

            // Starts the fleet anchor at (1250000, 0, 0) and aims the camera target there. Vector3
            // is a struct, so later changes to asteroiddist leave lookAtPoint where it is.
            Vector3 asteroiddist = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = asteroiddist;
            float xplusmod = 0;
            // playcount is the player count, minus one only when the player at index 1 is an
            // observer; an observer at any other index still counts. It sets the angular step of
            // the ring below.
            int playcount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    playcount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                // Only players whose faction is not neutral and whose type is not observer are
                // placed. Skipped players get no fleet and do not advance the angle.
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    // Puts the fleet on a circle of radius 1,700,000 in the XZ plane, with Z
                    // negated. Angle 0 gives (1700000, 0, 0) and angle π/2 gives (0, 0, -1700000).
                    asteroiddist.X = (float)Math.Cos(xplusmod) * 1700000;
                    asteroiddist.Y = 0;
                    asteroiddist.Z = -1 * (float)Math.Sin(xplusmod) * 1700000;
                    // The enemy2 and enemy1 factions leave the ring position aside: the last
                    // assignments in their blocks leave them at (-10, 0, -10) and (10, 0, 10), and
                    // Y stays 0.
                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        asteroiddist.X = -500000;
                        asteroiddist.Z = -500000;
                        asteroiddist.X = -10;
                        asteroiddist.Z = -10;
                    }

                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        asteroiddist.X = -1250000;
                        asteroiddist.Z = 1250000;
                        asteroiddist.X = 10;
                        asteroiddist.Z = 10;
                    }

                    // The same point goes in both position arguments, and the angle passed is the
                    // value before this player's step.
                    AddRogueFleetUnits(game1.level1.players[i], asteroiddist, asteroiddist, xplusmod);
                    // The check uses players.Count, so any list with more than one entry advances
                    // the angle by 2π / (playcount - 1). With five players and no observer,
                    // playcount is 5 and the step is π/2.
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        xplusmod += 6.2831855f / (playcount - 1);
                    }
                }
                asteroiddist += new Vector3(100000, 0f, 0f);
            }



        }

        /// <summary>
        /// Second scenario, with the same sun, light formula and fleet ring as the first. It uses a
        /// reddish cloud and fog, nebulae whose last integer is 1 or 2, and 0.5 as the float
        /// argument of the three small groups. An asteroid map is built before the fleets are
        /// placed.
        /// </summary>
        public void InitCampaignGenericFvF2(Game1 game1, string owner)
        {
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / distanceToSun, (int)0);

            Vector3 toSun = new Vector3(0.8f, 0.05f, -0.5f);
            toSun.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * toSun, 5000000000 * (2000f / distanceToSun), (int)0);


            float xscale2 = systemWidth * 2 / (distanceToSun * 0.1f);
            if (xscale2 > 1f)
            {
                xscale2 = 1.0f;
            }


            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * xscale2 + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * xscale2 + new Vector3(0.1f, 0.1f, 0.1f);
            // Cloud and fog share one color here, unlike the other two scenarios.
            systemCloudColor = new Vector3(0.25f, 0.15f, 0.125f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.25f, 0.15f, 0.125f);
            systemFogStrength = 0.5f;


            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(350000, 50000, 250000);
                    clusterCenter.X -= 400000;

                    Vector3 randomoffset = new Vector3(j * 10000 - 50000, 0, k * 10000 - 50000);

                    // Same positions as the first scenario's opening pair, (-100000, 50000,
                    // 200000) and (-100000, 50000, 210000), but with float argument 0.5 and final
                    // integer 1.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(2000, 2500), 12, 0.5f, 1);
                }
            }

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(50000, -150000, -450000);
                    // The center (250000, -150000, -450000) yields (200000, -150000, -500000) and
                    // (200000, -150000, -490000).
                    clusterCenter.X += 200000;

                    Vector3 randomoffset = new Vector3(j * 10000 - 50000, 0, k * 10000 - 50000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(3500, 4500), 12, 0.5f, 2);
                }
            }

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(50000, -150000, 0);
                    // The center (-150000, -150000, 0) yields (-200000, -150000, -50000) and
                    // (-200000, -150000, -40000).
                    clusterCenter.X -= 200000;

                    Vector3 randomoffset = new Vector3(j * 10000 - 50000, 0, k * 10000 - 50000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(3500, 4500), 12, 0.5f, 2);
                }
            }


            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(-550000, -450000, -50000);
                    clusterCenter.X -= 600000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);

                    // Same wide positions as in the first scenario, (-1300000, -450000, -200000)
                    // and (-1300000, -450000, 100000), layered with final integers 1 and 2.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 2);
                }
            }


            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {



                    Vector3 clusterCenter = new Vector3(-650000, -450000, 450000);

                    // After the shift the center is (-450000, -450000, 450000), giving X -600000
                    // with Z 300000 and 600000.
                    clusterCenter.X += 200000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 2);
                }
            }

            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 1; k++)
                {

                    Vector3 clusterCenter = new Vector3(-50000, -50000, -550000);
                    // The center (350000, -50000, -550000) yields (200000, -50000, -700000) and
                    // (500000, -50000, -700000).
                    clusterCenter.X += 400000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, 1.0f, 2);
                }
            }

            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 1; k++)
                {

                    // Unshifted center, so the pair lands at (-150000, -150000, -150000) and
                    // (150000, -150000, -150000).
                    Vector3 clusterCenter = new Vector3(0, -150000, 0);


                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000, 4500), 6, 1.0f, 2);
                }
            }
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 1; k++)
                {

                    Vector3 clusterCenter = new Vector3(650000, -150000, 350000);
                    // The center (450000, -150000, 350000) yields (300000, -150000, 200000) and
                    // (600000, -150000, 200000).
                    clusterCenter.X -= 200000;

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000, 4500), 6, 1.0f, 1);
                }
            }

            // Runs after the nebulae and before fleet placement, passing this system to the
            // generator. Its three numeric arguments are interpreted inside CreateAsteroidMap.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.05f, 10000f, 2f, this);

            Vector3 asteroiddist = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = asteroiddist;
            float xplusmod = 0;
            // Placement below repeats the first scenario. An observer at index 1 lowers playcount,
            // and placed players go on the 1,700,000 ring unless they are enemy1 or enemy2.
            int playcount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    playcount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    // With four placed players and playcount 4 the step is 2π/3. The second
                    // fleet's angle gives X ≈ -850000 and Z ≈ -1472243.
                    asteroiddist.X = (float)Math.Cos(xplusmod) * 1700000;
                    asteroiddist.Y = 0;
                    asteroiddist.Z = -1 * (float)Math.Sin(xplusmod) * 1700000;
                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        asteroiddist.X = -500000;
                        asteroiddist.Z = -500000;
                        asteroiddist.X = -10;
                        asteroiddist.Z = -10;
                    }

                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        asteroiddist.X = -1250000;
                        asteroiddist.Z = 1250000;
                        asteroiddist.X = 10;
                        asteroiddist.Z = 10;
                    }

                    AddRogueFleetUnits(game1.level1.players[i], asteroiddist, asteroiddist, xplusmod);
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        // With four players and an observer at index 1, playcount is 3 and the
                        // step is π.
                        xplusmod += 6.2831855f / (playcount - 1);
                    }
                }
                asteroiddist += new Vector3(100000, 0f, 0f);
            }
        }
        /// <summary>
        /// Base variant with an orange-brown cloud and fog. Its nebula groups use float argument
        /// 0.5 and final integers 3 or 2, and three scrap belts are added before the same fleet
        /// ring.
        /// </summary>
        public void InitCampaignGenericFvFBase1(Game1 game1, string owner)
        {
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / distanceToSun, (int)0);

            Vector3 toSun = new Vector3(0.8f, 0.05f, -0.5f);
            toSun.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * toSun, 5000000000 * (2000f / distanceToSun), (int)0);


            float xscale2 = systemWidth * 2 / (distanceToSun * 0.1f);
            if (xscale2 > 1f)
            {
                xscale2 = 1.0f;
            }


            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * xscale2 + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * xscale2 + new Vector3(0.1f, 0.1f, 0.1f);
            // Fog is brighter than the clouds here, in the same orange hue.
            systemCloudColor = new Vector3(0.4f, 0.2f, 0.05f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.5f, 0.25f, 0.05f);
            systemFogStrength = 0.5f;


            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(-350000, 50000, -250000);
                    // The center (50000, 50000, -250000) yields (0, 50000, -300000) and (0, 50000,
                    // -290000).
                    clusterCenter.X += 400000;

                    Vector3 randomoffset = new Vector3(j * 10000 - 50000, 0, k * 10000 - 50000);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(2000, 2500), 12, 0.5f, 3);
                }
            }

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    Vector3 clusterCenter = new Vector3(-50000, -150000, -750000);
                    // The center (-450000, -150000, -750000) yields (-500000, -150000, -800000)
                    // and (-500000, -150000, -790000).
                    clusterCenter.X -= 400000;

                    Vector3 randomoffset = new Vector3(j * 10000 - 50000, 0, k * 10000 - 50000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(3500, 4500), 12, 0.5f, 2);
                }
            }

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    // Unshifted center, giving the pair (-400000, -450000, -200000) and (-400000,
                    // -450000, 100000), each with two layered clusters.
                    Vector3 clusterCenter = new Vector3(-250000, -450000, -50000);

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 0.5f, 3);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 0.5f, 2);

                }
            }

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    // The pair lands at (-600000, -450000, 600000) and (-600000, -450000, 900000).
                    Vector3 clusterCenter = new Vector3(-450000, -450000, 750000);

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 0.5f, 3);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 0.5f, 2);

                }
            }

            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {

                    // The pair lands at (100000, -450000, 100000) and (100000, -450000, 400000).
                    Vector3 clusterCenter = new Vector3(250000, -450000, 250000);

                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 0.5f, 3);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 0.5f, 2);
                }
            }


            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 1; k++)
                {

                    // The pair spreads along X to (-200000, -50000, -700000) and (100000, -50000,
                    // -700000).
                    Vector3 clusterCenter = new Vector3(-50000, -50000, -550000);


                    Vector3 randomoffset = new Vector3(j * 300000 - 150000, 0, k * 300000 - 150000);


                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, (clusterCenter + randomoffset), new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, 0.5f, 2);
                }
            }

            // The three belts share every argument except the third (0.005, 0.01, 0.02), including
            // the vector (0, -35000, 0), and all are added before the fleets.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(250000, 175000, 0.005f, 1f, new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(250000, 175000, 0.01f, 1f, new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(250000, 175000, 0.02f, 1f, new Vector3(0, -35000, 0), this);




            Vector3 asteroiddist = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = asteroiddist;
            float xplusmod = 0;
            // Same observer rule as above: only an observer at index 1 reduces playcount.
            int playcount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    playcount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    // Angle π gives (-1700000, 0, ≈0), the far side of the ring from the starting
                    // angle.
                    asteroiddist.X = (float)Math.Cos(xplusmod) * 1700000;
                    asteroiddist.Y = 0;
                    asteroiddist.Z = -1 * (float)Math.Sin(xplusmod) * 1700000;
                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        asteroiddist.X = -500000;
                        asteroiddist.Z = -500000;
                        asteroiddist.X = -10;
                        asteroiddist.Z = -10;
                    }

                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        asteroiddist.X = -1250000;
                        asteroiddist.Z = 1250000;
                        asteroiddist.X = 10;
                        asteroiddist.Z = 10;
                    }

                    // Every placed player, including enemy1 and enemy2, goes through the same call
                    // with its own final position and the current angle.
                    AddRogueFleetUnits(game1.level1.players[i], asteroiddist, asteroiddist, xplusmod);
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        xplusmod += 6.2831855f / (playcount - 1);
                    }
                }
                asteroiddist += new Vector3(100000, 0f, 0f);
            }
        }
    }
}
