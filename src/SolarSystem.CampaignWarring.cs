/*
 * Sets up campaign skirmish star systems. Each public method configures one scenario on the
 * SolarSystem partial class in the same order: it places a sun billboard, derives direct and
 * ambient light from systemWidth, picks cloud and fog tints, sets every non-neutral player to tech
 * level 1, and then spawns one fleet per non-neutral, non-observer player through
 * AddRogueFleetUnits. Only the free-ships scenario also adds scrap belts and nebula clusters,
 * driven by a generator seeded from game1.RandomSeed(). Fleet positions come from fixed faction
 * coordinates, a seeded random point, a campaign map portal, or an angle stepped around a ring,
 * and lookAtPoint is left where the camera should start. Every method reads game1.level1.players
 * and dereferences systemGame, so both must be set before any of them runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Builds the free-ships scenario. It uses a violet cloud and fog tint, twenty scrap belts
        /// and sixteen nebula clusters, and spawns one fleet per active faction. The player, enemy1
        /// and any other faction go to fixed points, and enemy2 goes to a seeded random point.
        /// </summary>
        public void InitCampaignSkirmishFreeShips1(Game1 game1, string owner)
        {
            // The sun distance of 150,000,000 feeds both the sun position and the lightScale
            // denominator. Changing it moves the billboard and also dims or brightens the whole
            // system.
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000f / distanceToSun, 0);
            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();
            Sun = new SunBillboardEffect();
            // The sun ends up 150,000,000 units out along the normalized direction, near
            // (127,024,000, 7,939,000, -79,390,000). Its size argument is 5,000,000,000 * 2000 /
            // 150,000,000, about 66,667. Normalizing matters because the raw direction has length
            // about 0.945.
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000f * (2000f / distanceToSun), 0);
            // lightScale is systemWidth * 2 / 15,000,000. A systemWidth of 3,000,000 gives 0.4,
            // and any width of 7,500,000 or more reaches the cap of 1. Only an upper bound is
            // applied.
            float lightScale = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            // At lightScale = 1 the direct light is (0.745, 0.71, 0.575). At lightScale = 0 only the
            // base (0.22, 0.21, 0.2) remains.
            systemLight = (((new Vector3(0.525f, 0.5f, 0.375f) * lightScale) + new Vector3(0.22f, 0.21f, 0.2f)));
            // The ambient light ranges from 0.1 grey up to 0.2 grey as lightScale goes from 0 to 1.
            systemLightA = (((new Vector3(0.1f, 0.1f, 0.1f) * lightScale) + new Vector3(0.1f, 0.1f, 0.1f)));
            // Cloud and fog share a violet tint here. Fog strength is 0.5, twice the 0.25 used by
            // every other scenario in this file.
            systemCloudColor = new Vector3(0.25f, 0f, 0.75f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.5f, 0.25f, 1f);
            systemFogStrength = 0.5f;
            // Every player whose factionName is not neutral, observers included, gets tech level 1
            // before any fleet is spawned below.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            // This one seeded generator drives both the belt centres and the enemy2 position. The
            // belt loop draws 20 values first, so adding, removing or reordering draws before the
            // fleet loop moves enemy2 for the same seed.
            Random random = new Random(game1.RandomSeed());
            for (int i = 0; i < 10; i++)
            {
                // Centres fall in X and Z from -500,000 up to 499,999, since Random.Next excludes
                // its upper bound. All of them lie on the plane Y = -35,000.
                Vector3 beltCentre = new Vector3((random.Next(-500000, 500000)), -35000f, (random.Next(-500000, 500000)));
                // Two belts share each centre. The second call doubles the first two arguments, to
                // 150,000 and 200,000, and halves the third, to 0.005.
                systemGame.level1.asteroidGenerator.CreateScrapBelt(75000f, 100 * 1000, 0.01f, 1f, beltCentre, this);
                systemGame.level1.asteroidGenerator.CreateScrapBelt(150000f, 200 * 1000, 0.005f, 1f, beltCentre, this);
            }
            // nebulaScale is passed unchanged to all sixteen AddNebulaCluster calls below.
            float nebulaScale = 0.5f;

            // Each block below adds two clusters at a fixed anchor plus orbitPos = (300,000 * x -
            // 150,000, 0, 300,000 * z - 150,000). With x in 0..1 and z = 0, this block places
            // pairs at (400,000, -300,000, -100,000) and (700,000, -300,000, -100,000).
            for (int x = 0; x < 2; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 orbit3 = new Vector3(550000f, -300000f, 50000f);
                    Vector3 orbitPos = new Vector3(((300 * 1000) * x) - ((300 * 1000) / 2.0f), 0f, ((300 * 1000) * z) - ((300 * 1000) / 2.0f));
                    // The two calls here share the position, the zero vector, the extent (600,000,
                    // 100,000, 600,000) and the (7,000, 7,500) vector. They differ only in the
                    // last argument, 3 and then 1.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 3);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 1);
                }
            }
            // The anchor (650,000, -300,000, 750,000) gives pairs at (500,000, -300,000, 600,000)
            // and (800,000, -300,000, 600,000). The last arguments come in the order 1, then 3.
            for (int x = 0; x < 2; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 orbit3 = new Vector3(650000f, -300000f, 750000f);
                    Vector3 orbitPos = new Vector3(((300 * 1000) * x) - ((300 * 1000) / 2.0f), 0f, ((300 * 1000) * z) - ((300 * 1000) / 2.0f));
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 1);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 3);
                }
            }
            // From here on each block runs once with x = z = 0, so orbitPos is (-150,000, 0,
            // -150,000). This pair lands at (1,100,000, -300,000, -1,400,000), and both calls pass
            // 1 as the last argument.
            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 orbit3 = new Vector3(1250000f, -300000f, -1250000f);
                    Vector3 orbitPos = new Vector3(((300 * 1000) * x) - ((300 * 1000) / 2.0f), 0f, ((300 * 1000) * z) - ((300 * 1000) / 2.0f));
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 1);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 1);
                }
            }

            // This pair lands at (-1,600,000, -300,000, 1,300,000), and both calls pass 3 as the
            // last argument.
            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 orbit3 = new Vector3(-1450000f, -300000f, 1450000f);
                    Vector3 orbitPos = new Vector3(((300 * 1000) * x) - ((300 * 1000) / 2.0f), 0f, ((300 * 1000) * z) - ((300 * 1000) / 2.0f));
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 3);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 3);
                }
            }

            // This pair lands at (-800,000, -300,000, -1,500,000), with last arguments 3 and then
            // 1.
            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 orbit3 = new Vector3(-650000f, -300000f, -1350000f);
                    Vector3 orbitPos = new Vector3(((300 * 1000) * x) - ((300 * 1000) / 2.0f), 0f, ((300 * 1000) * z) - ((300 * 1000) / 2.0f));
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 3);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 1);
                }
            }

            // The final pair lands at (1,200,000, -300,000, 600,000), with last arguments 1 and
            // then 3.
            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 orbit3 = new Vector3(1350000f, -300000f, 750000f);
                    Vector3 orbitPos = new Vector3(((300 * 1000) * x) - ((300 * 1000) / 2.0f), 0f, ((300 * 1000) * z) - ((300 * 1000) / 2.0f));
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 1);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, orbit3 + orbitPos,
                        new Vector3(0f, 0f, 0f), new Vector3(600000f * 1.0f, 600000f / 6.0f, 600000f * 1.0f), new Vector2(1000.0f * 7.0f, 1000.0f * 7.5f), 6, nebulaScale, 3);
                }
            }
            // lookAtPoint starts at (1,250,000, 0, 0) and keeps that value unless a faction named
            // player is placed below.
            Vector3 orbit2 = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = orbit2;
            // The first fleet starts at pi/4, which is 45 degrees.
            float fleetAngle = MathHelper.PiOver4;
            // playerCount starts as the full player count and is reduced only by an observer at
            // index 1. Observers at any other index still count toward the angle spacing.
            int playerCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        playerCount--;
                        continue;
                    }
                }
            }
            // Only players that are neither neutral nor observers get a fleet. fleetAngle advances
            // only after a fleet is added, so skipped players leave the angle unchanged for the
            // next one.
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    if (game1.level1.players[j].factionType != "observer")
                    {
                        // Start from a point on a 1,500,000 ring at angle fleetAngle. For example, at
                        // pi/4 this gives X = Z = about 1,060,660. Every faction branch below then
                        // overwrites X and Z, so the ring value is only a starting value here.
                        orbit2.X = 1500000f * (float)Math.Cos(fleetAngle); 
                        orbit2.Y = 0f;
                        orbit2.Z = 1500000f * (float)Math.Sin(fleetAngle);
                        if (game1.level1.players[j].factionName == "player")
                        {
                            // The player fleet starts at (0, 0, -1,200,000). The camera target is
                            // offset 100,000 on both X and Z, at (-100,000, 0, -1,300,000).
                            orbit2.X = 0f;
                            orbit2.Z = -1200000f;
                            systemGame.lookAtPoint = orbit2 - new Vector3(100000f, 0f, 100000);
                        }
                        else if (game1.level1.players[j].factionName == "enemy1")
                        {
                            // enemy1 sits in the -X, +Z quarter, about 2,550,000 from the player
                            // start.
                            orbit2.X = -1100000f;
                            orbit2.Z = 1100000f;
                        }
                        else if (game1.level1.players[j].factionName == "enemy2")
                        {
                            // enemy2 takes X and Z each from 0 to 1,099,999 using the shared
                            // seeded generator. It always stays in the +X, +Z quarter and gets the
                            // same point for the same seed.
                            orbit2.X = (random.Next(0, 1100000));
                            orbit2.Z = (random.Next(0, 1100000));
                        }
                        else
                        {
                            // Any faction name not matched above falls here, so several such
                            // factions all share (1,200,000, 0, -1,200,000).
                            orbit2.X = 1200000f;
                            orbit2.Z = -1200000f;

                        }
                                // The same point is passed as both position arguments, and fleetAngle
                                // is passed as the angle, so later factions get the advanced angle.
                                AddRogueFleetUnits(game1.level1.players[j], orbit2, orbit2, fleetAngle);
                                if (((game1.level1.players.Count - 1) != 0))
                                {
                                    // TwoPi spreads the fleets evenly over playerCount - 1 steps.
                                    // With playerCount = 3 the step is pi, giving 45 and 225
                                    // degrees. The count guard checks players.Count, not
                                    // playerCount.
                                    fleetAngle += MathHelper.TwoPi / (playerCount - 1);
                                }
                    }
                }
                orbit2 += new Vector3(100000, 0, 0);
            }
        }
        /// <summary>
        /// Sets up a green-tinted skirmish with fog of war off and no belts or nebulae. The player,
        /// enemy1 and every other faction take three corners of a square 1,200,000 wide, centred on
        /// the origin.
        /// </summary>
        public void InitCampaignSkirmishWarringFactions1(Game1 game1, string owner)
        {
            // Fog of war is switched off here. FreeShips1 and the last two pirate scenarios leave
            // the flag as they find it.
            game1.fogOfWarOn = false;
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000f / distanceToSun, 0);
            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();
            Sun = new SunBillboardEffect();
            // The sun placement matches the free-ships scenario: about 150,000,000 out along the
            // normalized direction, with a size argument near 66,667.
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000f * (2000f / distanceToSun), 0);
            // With systemWidth at 1,500,000, lightScale is 3,000,000 / 15,000,000 = 0.2.
            float lightScale = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            // At lightScale 0.2 this gives direct light (0.325, 0.31, 0.275), and the next line
            // gives 0.12 grey ambient.
            systemLight = (((new Vector3(0.525f, 0.5f, 0.375f) * lightScale) + new Vector3(0.22f, 0.21f, 0.2f)));
            systemLightA = (((new Vector3(0.1f, 0.1f, 0.1f) * lightScale) + new Vector3(0.1f, 0.1f, 0.1f)));
            // The fog colour (0.25, 0.5, 0.25) is exactly twice the cloud colour, and both use
            // strength 0.25.
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.25f, 0.5f, 0.25f);
            systemFogStrength = 0.25f;
            // Observers are included here too, because only the neutral faction name is excluded.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            new Random(game1.RandomSeed());
            // The camera default is again (1,250,000, 0, 0); only a faction named player moves it.
            Vector3 orbit2 = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = orbit2;
            float fleetAngle = MathHelper.PiOver4;
            int playerCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        playerCount--;
                        continue;
                    }
                }
            }
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    if (game1.level1.players[j].factionType != "observer")
                    {
                        // Every branch below replaces this ring point at radius 1,500,000.
                        // fleetAngle therefore only reaches AddRogueFleetUnits as its angle
                        // argument.
                        orbit2.X = 1500000f * (float)Math.Cos(fleetAngle);
                        orbit2.Y = 0f;
                        orbit2.Z = 1500000f * (float)Math.Sin(fleetAngle);
                        if (game1.level1.players[j].factionName == "player")
                        {
                            // The player starts at (600,000, 0, 600,000), and the camera looks
                            // 100,000 back on X and Z, at (500,000, 0, 500,000).
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                            systemGame.lookAtPoint = orbit2 - new Vector3(100000f, 0f, 100000f);
                        }
                        else if (game1.level1.players[j].factionName == "enemy1")
                        {
                            // enemy1 mirrors the player across the X axis, at (-600,000, 0,
                            // 600,000), 1,200,000 away.
                            orbit2.X = -0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                        }
                        else
                        {
                            // All remaining factions share (600,000, 0, -600,000), which is the
                            // player position mirrored across Z.
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = -0.6f * 1000000f;
                        }
                        AddRogueFleetUnits(game1.level1.players[j], orbit2, orbit2, fleetAngle);
                        if (((game1.level1.players.Count - 1) != 0))
                        {
                            // With four players and no observer at index 1, the step is 2 * pi /
                            // 3, so successive fleets are passed 45, 165 and 285 degrees.
                            fleetAngle += MathHelper.TwoPi / (playerCount - 1);
                        }
                    }
                }
                orbit2 += new Vector3(100000, 0, 0);
            }
        }
        /// <summary>
        /// Uses the same square layout and fleet placement as WarringFactions1, with fog of war
        /// off, but is lit and fogged in purple instead of green.
        /// </summary>
        public void InitCampaignSkirmishWarringFactions2(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000f / distanceToSun, 0);
            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000f * (2000f / distanceToSun), 0);
            float lightScale = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            // At lightScale = 1 the direct light is (0.47, 0.26, 0.7), which leans purple.
            systemLight = (((new Vector3(0.25f, 0.05f, 0.5f) * lightScale) + new Vector3(0.22f, 0.21f, 0.2f)));
            // At lightScale = 1 the ambient light is (0.225, 0.2, 0.25).
            systemLightA = (((new Vector3(0.125f, 0.1f, 0.15f) * lightScale) + new Vector3(0.1f, 0.1f, 0.1f)));
            // Cloud and fog use the same purple (0.25, 0.05, 0.5), which also equals the
            // direct-light colour added on top of the base light. Both use strength 0.25.
            systemCloudColor = new Vector3(0.25f, 0.05f, 0.5f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.25f, 0.05f, 0.5f);
            systemFogStrength = 0.25f;
            // Tech level 1 again covers observers, since only the neutral name is skipped.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            new Random(game1.RandomSeed());
            Vector3 orbit2 = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = orbit2;
            float fleetAngle = MathHelper.PiOver4;
            int playerCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        playerCount--;
                        continue;
                    }
                }
            }
            // Placement follows WarringFactions1: the player, enemy1 and everything else go to
            // three corners of the same square.
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    if (game1.level1.players[j].factionType != "observer")
                    {
                        orbit2.X = 1500000f * (float)Math.Cos(fleetAngle);
                        orbit2.Y = 0f;
                        orbit2.Z = 1500000f * (float)Math.Sin(fleetAngle);
                        if (game1.level1.players[j].factionName == "player")
                        {
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                            // The camera target is (500,000, 0, 500,000), 100,000 short of the
                            // player on both X and Z.
                            systemGame.lookAtPoint = orbit2 - new Vector3(100000f, 0f, 100000f);
                        }
                        else if (game1.level1.players[j].factionName == "enemy1")
                        {
                            orbit2.X = -0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                        }
                        else
                        {
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = -0.6f * 1000000f;
                        }
                        AddRogueFleetUnits(game1.level1.players[j], orbit2, orbit2, fleetAngle);
                        if (((game1.level1.players.Count - 1) != 0))
                        {
                            // If the list holds four players with an observer at index 1,
                            // playerCount is 3 and each step is pi, or 180 degrees.
                            fleetAngle += MathHelper.TwoPi / (playerCount - 1);
                        }
                    }
                }
                orbit2 += new Vector3(100000, 0, 0);
            }
        }
        /// <summary>
        /// Places every active fleet on a ring of radius 1,000,000 around the origin, by angle
        /// alone, with no per-faction coordinates. The tint is green, fog of war is off, and the
        /// camera keeps its default.
        /// </summary>
        public void InitCampaignSkirmish3WayBattle1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000f / distanceToSun, 0);
            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000f * (2000f / distanceToSun), 0);
            float lightScale = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            // With lightScale at its cap of 1, direct light is (0.745, 0.71, 0.575) and ambient is
            // 0.2 grey. This is the brightest this formula allows.
            systemLight = (((new Vector3(0.525f, 0.5f, 0.375f) * lightScale) + new Vector3(0.22f, 0.21f, 0.2f)));
            systemLightA = (((new Vector3(0.1f, 0.1f, 0.1f) * lightScale) + new Vector3(0.1f, 0.1f, 0.1f)));
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.25f, 0.5f, 0.25f);
            systemFogStrength = 0.25f;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            new Random(game1.RandomSeed());
            Vector3 orbit2 = new Vector3(1250000f, 0f, 0f);
            // No branch in this method reassigns lookAtPoint, so the camera always starts at
            // (1,250,000, 0, 0), 250,000 beyond the ring.
            systemGame.lookAtPoint = orbit2;
            float fleetAngle = MathHelper.PiOver4;
            int playerCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        playerCount--;
                        continue;
                    }
                }
            }
            // Neutral and observer players are skipped without advancing the angle, so ring slots
            // go to active players in list order.
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    if (game1.level1.players[j].factionType != "observer")
                    {
                        // At the start angle of pi/4 the first fleet lands near (707,107, 0,
                        // 707,107). With three fleets the later angles step by 2*pi /
                        // (playerCount - 1).
                        orbit2.X = 1000000f * (float)Math.Cos(fleetAngle);
                        orbit2.Y = 0f;
                        orbit2.Z = 1000000f * (float)Math.Sin(fleetAngle);
                        // Example with one neutral player and three factions: playerCount is 4 and
                        // the step is 120 degrees. The fleets land near (707,107, 0, 707,107),
                        // (-965,926, 0, 258,819) and (258,819, 0, -965,926).
                        AddRogueFleetUnits(game1.level1.players[j], orbit2, orbit2, fleetAngle);
                        if (((game1.level1.players.Count - 1) != 0))
                        {
                            fleetAngle += MathHelper.TwoPi / (playerCount - 1);
                        }
                    }
                }
                orbit2 += new Vector3(100000, 0, 0);
            }
        }
        /// <summary>
        /// Sets up a green-tinted pirate skirmish with fog of war off. The player fleet spawns at
        /// the portal position of the current campaign map node, while enemy1 and every other
        /// faction take fixed corners.
        /// </summary>
        public void InitCampaignSkirmishWarringPirates1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000f / distanceToSun, 0);
            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000f * (2000f / distanceToSun), 0);
            // As in the other scenarios, lightScale reaches 1 once systemWidth is 7,500,000 or
            // more.
            float lightScale = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            systemLight = (((new Vector3(0.525f, 0.5f, 0.375f) * lightScale) + new Vector3(0.22f, 0.21f, 0.2f)));
            systemLightA = (((new Vector3(0.1f, 0.1f, 0.1f) * lightScale) + new Vector3(0.1f, 0.1f, 0.1f)));
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.25f, 0.5f, 0.25f);
            systemFogStrength = 0.25f;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            new Random(game1.RandomSeed());
            Vector3 orbit2 = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = orbit2;
            // The angle still starts at 45 degrees, but here it reaches AddRogueFleetUnits only as
            // an argument, because positions come from the branches below.
            float fleetAngle = MathHelper.PiOver4;
            int playerCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        playerCount--;
                        continue;
                    }
                }
            }
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    if (game1.level1.players[j].factionType != "observer")
                    {
                        orbit2.X = 1500000f * (float)Math.Cos(fleetAngle);
                        orbit2.Y = 0f;
                        orbit2.Z = 1500000f * (float)Math.Sin(fleetAngle);
                        if (game1.level1.players[j].factionName == "player")
                        {
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                            // The whole player vector, Y included, comes from
                            // mapNodes[currentNode].portalPosition. campaignData and its map must
                            // therefore be loaded, and currentNode must be a valid index into
                            // mapNodes, before this runs.
                            orbit2 = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].portalPosition;
                            // The camera target follows the portal, 100,000 less on X and Z, and
                            // keeps the portal's Y.
                            systemGame.lookAtPoint = orbit2 - new Vector3(100000f, 0f, 100000f);
                        }
                        else if (game1.level1.players[j].factionName == "enemy1")
                        {
                            // enemy1 is fixed at (-600,000, 0, 600,000) whatever the portal
                            // position is.
                            orbit2.X = -0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                        }
                        else
                        {
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = -0.6f * 1000000f;
                        }
                        // Every non-player branch sets Y to 0 above, so only the player fleet can
                        // start off the Y = 0 plane, depending on the portal's Y.
                        AddRogueFleetUnits(game1.level1.players[j], orbit2, orbit2, fleetAngle);
                        if (((game1.level1.players.Count - 1) != 0))
                        {
                            fleetAngle += MathHelper.TwoPi / (playerCount - 1);
                        }
                    }
                }
                orbit2 += new Vector3(100000, 0, 0);
            }
        }
        /// <summary>
        /// Matches WarringPirates1 except that fog of war is not touched, so it keeps whatever
        /// value the game already holds.
        /// </summary>
        public void InitCampaignSkirmishWarringPirates2(Game1 game1, string owner)
        {
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000f / distanceToSun, 0);
            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000f * (2000f / distanceToSun), 0);
            float lightScale = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            // These are the same default warm light and grey ambient formulas used by the
            // free-ships scenario.
            systemLight = (((new Vector3(0.525f, 0.5f, 0.375f) * lightScale) + new Vector3(0.22f, 0.21f, 0.2f)));
            systemLightA = (((new Vector3(0.1f, 0.1f, 0.1f) * lightScale) + new Vector3(0.1f, 0.1f, 0.1f)));
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.25f, 0.5f, 0.25f);
            systemFogStrength = 0.25f;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            new Random(game1.RandomSeed());
            Vector3 orbit2 = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = orbit2;
            float fleetAngle = MathHelper.PiOver4;
            int playerCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        playerCount--;
                        continue;
                    }
                }
            }
            // Fleet placement: the player goes to the current node's portal, enemy1 to (-600,000,
            // 0, 600,000), and every other faction to (600,000, 0, -600,000).
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    if (game1.level1.players[j].factionType != "observer")
                    {
                        orbit2.X = 1500000f * (float)Math.Cos(fleetAngle);
                        orbit2.Y = 0f;
                        orbit2.Z = 1500000f * (float)Math.Sin(fleetAngle);
                        if (game1.level1.players[j].factionName == "player")
                        {
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                            // This reads the campaign map the same way as WarringPirates1, so the
                            // same valid-node requirement applies.
                            orbit2 = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].portalPosition;
                            systemGame.lookAtPoint = orbit2 - new Vector3(100000f, 0f, 100000f);
                        }
                        else if (game1.level1.players[j].factionName == "enemy1")
                        {
                            orbit2.X = -0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                        }
                        else
                        {
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = -0.6f * 1000000f;
                        }
                        AddRogueFleetUnits(game1.level1.players[j], orbit2, orbit2, fleetAngle);
                        if (((game1.level1.players.Count - 1) != 0))
                        {
                            // fleetAngle is still advanced per placed fleet, even though positions
                            // here do not depend on it.
                            fleetAngle += MathHelper.TwoPi / (playerCount - 1);
                        }
                    }
                }
                orbit2 += new Vector3(100000, 0, 0);
            }
        }
        /// <summary>
        /// Same setup as WarringPirates2: fog of war is left unchanged, the tint is green, and the
        /// player spawns at the current node's portal.
        /// </summary>
        public void InitCampaignSkirmishWarringPirates3(Game1 game1, string owner)
        {
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000f / distanceToSun, 0);
            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000f * (2000f / distanceToSun), 0);
            float lightScale = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            systemLight = (((new Vector3(0.525f, 0.5f, 0.375f) * lightScale) + new Vector3(0.22f, 0.21f, 0.2f)));
            systemLightA = (((new Vector3(0.1f, 0.1f, 0.1f) * lightScale) + new Vector3(0.1f, 0.1f, 0.1f)));
            // Cloud colour (0.125, 0.25, 0.125) is half the fog colour, and both use strength
            // 0.25.
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.25f, 0.5f, 0.25f);
            systemFogStrength = 0.25f;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            new Random(game1.RandomSeed());
            Vector3 orbit2 = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = orbit2;
            float fleetAngle = MathHelper.PiOver4;
            int playerCount = game1.level1.players.Count;
            // Only an observer at index 1 lowers playerCount, which sets the angle step used
            // below.
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        playerCount--;
                        continue;
                    }
                }
            }
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    if (game1.level1.players[j].factionType != "observer")
                    {
                        orbit2.X = 1500000f * (float)Math.Cos(fleetAngle);
                        orbit2.Y = 0f;
                        orbit2.Z = 1500000f * (float)Math.Sin(fleetAngle);
                        if (game1.level1.players[j].factionName == "player")
                        {
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                            // The player fleet and the camera both follow the current node's
                            // portal position, with the camera 100,000 back on X and Z.
                            orbit2 = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].portalPosition;
                            systemGame.lookAtPoint = orbit2 - new Vector3(100000f, 0f, 100000f);
                        }
                        else if (game1.level1.players[j].factionName == "enemy1")
                        {
                            orbit2.X = -0.6f * 1000000f;
                            orbit2.Z = 0.6f * 1000000f;
                        }
                        else
                        {
                            orbit2.X = 0.6f * 1000000f;
                            orbit2.Z = -0.6f * 1000000f;
                        }
                        // Each call passes the same point as both position arguments, and the
                        // angle reached so far as the last argument.
                        AddRogueFleetUnits(game1.level1.players[j], orbit2, orbit2, fleetAngle);
                        if (((game1.level1.players.Count - 1) != 0))
                        {
                            fleetAngle += MathHelper.TwoPi / (playerCount - 1);
                        }
                    }
                }
                orbit2 += new Vector3(100000, 0, 0);
            }
        }

    }
}
