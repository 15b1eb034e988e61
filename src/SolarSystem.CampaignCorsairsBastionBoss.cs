/*
 * Builds three hand-laid campaign skirmish maps as setup methods on SolarSystem. Each method
 * places a sun billboard, derives direct and ambient light from systemWidth, and sets cloud and
 * fog tints. It then raises every non-neutral player to tech level 1, lays out any scenery, and
 * spawns fleets through AddRogueFleetUnits. The second and third maps add nebula clusters and
 * scrap and asteroid belts through asteroidGenerator; the third also adds eight moons registered
 * with the game and this system. Start positions come from a walk around a circle whose angle step
 * depends on a player count that drops only when the entry at index 1 is an observer.
 */
using System;
using System.Linq;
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
        /// Sets up a green-tinted map with no nebulas, belts or moons and three fixed fleet spots,
        /// the "player" faction starting at the current campaign node's portal.
        /// </summary>
        public void InitCampaignSkirmishWarringPirates4(Game1 game1, string owner)
        {
            // Sun distance in world units; both the billboard size and the minDistance light
            // factor below divide by it.
            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();
            // Billboard placed along the unnormalized direction (0.8, 0.05, -0.5) scaled by
            // 150,000,000, with size 5000 * 1,000,000 / 150,000,000 ≈ 33.3.
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000f * 1000000f / 150000000f, 0);

            Vector3 sunLookAt = new Vector3(0.8f, 0.05f, -0.5f);
            sunLookAt.Normalize();
            Sun = new SunBillboardEffect();
            // Sun now holds this billboard, placed along the unit-length direction so it sits
            // exactly distanceToSun away; its size works out to 5,000,000,000 * (2000 /
            // 150,000,000) ≈ 66,667.
            Sun.Initialize(game1, distanceToSun * sunLookAt, 5000f * 1000000f * (2000f / distanceToSun), 0);

            // Light factor is twice systemWidth over a tenth of the sun distance, capped at 1. For
            // example, a systemWidth of 3,000,000 gives 6,000,000 / 15,000,000 = 0.4; any width of
            // 7,500,000 or more hits the cap.
            float minDistance = systemWidth * 2 / (distanceToSun * 0.1f);
            if (minDistance > 1.0f)
            {
                minDistance = 1.0f;
            }

            // Direct light adds a warm term scaled by minDistance to a fixed floor: at 0.4 it is
            // (0.43, 0.41, 0.35), at the cap (0.745, 0.71, 0.575).
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * minDistance + new Vector3(0.22f, 0.21f, 0.2f);
            // Ambient light rises from 0.1 to 0.2 per channel as minDistance goes from 0 to 1; a
            // factor of 0.4 gives 0.14.
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * minDistance + new Vector3(0.1f, 0.1f, 0.1f);
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.25f, 0.5f, 0.25f);
            systemFogStrength = 0.25f;

            // Only the faction name is checked, so observers also get tech level 1.
            for (int x = 0; x < game1.level1.players.Count; x++)
            {
                if (game1.level1.players[x].factionName != "neutral")
                {
                    game1.level1.players[x].techLevel = 1;
                }
            }

            Random random = new Random(game1.RandomSeed());
            Vector3 startPos = new Vector3(1250000.0f, 0, 0);
            // Default camera target, kept only if no "player" faction entry replaces it in the
            // loop below.
            systemGame.lookAtPoint = startPos;
            // The walk around the circle starts at 45 degrees here; the other two maps start at 0.
            float angle = MathHelper.PiOver4;

            // Count used to size the angle step. Only the entry at index 1 is tested, so at most
            // one observer is removed from it; an observer at any other index still counts.
            int playersCountReduceObservers = game1.level1.players.Count;
            for (int playerIndex = 0; playerIndex < game1.level1.players.Count; playerIndex++)
            {
                if (game1.level1.players[playerIndex].factionType == "observer" && playerIndex==1)
                {
                    playersCountReduceObservers -= 1;
                }
            }

            // Places each included player in list order; neutral and observer entries are passed
            // over but still shift startPos at the end of the iteration.
            for (int playerIndex = 0; playerIndex < game1.level1.players.Count; playerIndex++)
            {
                if (game1.level1.players[playerIndex].factionName != "neutral" && game1.level1.players[playerIndex].factionType !="observer")
                {
                    // Point on a 1,500,000-radius circle in the XZ plane, about (1,060,660, 0,
                    // 1,060,660) at 45 degrees. Each faction branch below replaces X and Z, so
                    // what this step carries on is the angle handed to AddRogueFleetUnits.
                    startPos.X = 1.5f * 1000000.0f * (float)Math.Cos((double)angle);
                    startPos.Y = 0.0f;
                    startPos.Z = 1.5f * 1000000.0f * (float)Math.Sin((double)angle);
                    if (game1.level1.players[playerIndex].factionName == "player") 
                    {
                        startPos.X = 600000.0f;
                        startPos.Z = 600000.0f;

                        // The "player" fleet starts at the portal of the campaign map node at
                        // currentNode, taking Y from there too; the X and Z just written give way
                        // to it.
                        startPos = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].portalPosition;                        
                        // Camera target sits 100,000 back on X and Z from the portal; a portal at
                        // (500,000, 0, 500,000) gives (400,000, 0, 400,000).
                        systemGame.lookAtPoint = startPos - new Vector3(100000f, 0, 100000f);
                    }
                    else if (game1.level1.players[playerIndex].factionName == "enemy1")
                    {
                        // enemy1 starts at (-600,000, 0, 600,000) whatever the angle.
                        startPos.X = -600000.0f;
                        startPos.Z = 600000.0f;
                    }
                    else
                    {
                        // Every other included faction, enemy2 or any other name, shares (600,000,
                        // 0, -600,000), so two such factions would start on the same spot.
                        startPos.X = 600000.0f;
                        startPos.Z = -600000.0f;
                    }
                    // The same point is passed as both position arguments, with the current angle
                    // last.
                    AddRogueFleetUnits(game1.level1.players[playerIndex], startPos, startPos, angle);

                    // The guard tests the full list count, not the reduced one; it skips the step
                    // only when the list holds a single entry.
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        // The step spreads players over a full turn using one less than the
                        // reduced count: four entries with no observer at index 1 give 2π/3, and
                        // four with one there give π.
                        angle += MathHelper.TwoPi / (playersCountReduceObservers - 1);                        
                    }
                }
                // Applied after every entry, skipped ones included; the next included entry
                // rewrites X and Z before using them.
                startPos += new Vector3(100000f, 0, 0);
            }
        }

        /// <summary>
        /// Sets up a yellow-tinted map with fog of war off, three nebula spots, mirrored scrap
        /// belts, one asteroid field at (-2,000,000, 0, 0) and two enemy fleets just off the
        /// origin.
        /// </summary>
        public void InitCampaignSkirmishEndBase1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;
            systemCloudColor = new Vector3(0.25f, 0.25f, 0.05f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.5f, 0.5f, 0.1f);
            systemFogStrength = 0.25f;
            
            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000f * 1000000f / 150000000f, 0);

            Vector3 sunLookAt = new Vector3(0.8f, 0.05f, -0.5f);
            sunLookAt.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunLookAt, 5000f * 1000000f * (2000f / distanceToSun), 0);

            // Same light factor and clamp as the first map, so the worked values given there apply
            // here.
            float minDistance = systemWidth * 2 / (distanceToSun * 0.1f);
            if (minDistance > 1.0f)
            {
                minDistance = 1.0f;
            }

            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * minDistance + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * minDistance + new Vector3(0.1f, 0.1f, 0.1f);

            //campaign nebula layer, this works better upon x rows 0f, and increass in y increments of 300000f

            //first set - back
            for (int x = 0; x < 1; x++)
            {
                // Two back spots for y = 0 and 1: nebulaPos is (-150,000, 0, 0) and then
                // (-150,000, 0, 600,000), so with backPos the clusters centre on (-150,000,
                // -250,000, -300,000) and (-150,000, -250,000, 300,000).
                for (int y = 0; y < 2; y++)
                {
                    Vector3 backPos = new Vector3(0, -250000f, -300000f);
                    Vector3 nebulaPos = new Vector3(300000f * x - 150000f, 0f, 600000f * y);

                    // we're doing two, less close to camera (first), cullnear, more close to camera (second with less north perlin warp and backing cloud sphere)
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                }
            }            

            // third first, which give us some front right
            for (int x = 0; x < 1; x++)
            {
                for (int y = 0; y < 1; y++)
                {
                    // The single iteration puts this pair at (850,000, -450,000, -200,000); the
                    // two calls differ only in their last integer, 2 and then 1.
                    Vector3 backPos = new Vector3(1000000.0f, -450000f, -200000f);
                    Vector3 nebulaPos = new Vector3(300000f * x - 150000f, 0f, 300000f * y - 0f);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 1);

                }
            }

            // fourth second, which give us some front left
            for (int x = 0; x < 1; x++)
            {
                for (int y = 0; y < 1; y++)
                {
                    // One pair at (-1,150,000, -450,000, 200,000), with last integers 2 and then
                    // 0.
                    Vector3 backPos = new Vector3(-1000000.0f, -450000f, 200000f);
                    Vector3 nebulaPos = new Vector3(300000f * x - 150000f, 0f, 0f);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);

                }
            }

            // Same rule as the first map: any name other than "neutral", observers included, moves
            // to tech level 1.
            for (int x = 0; x < game1.level1.players.Count; x++)
            {
                if (game1.level1.players[x].factionName != "neutral")
                {
                    game1.level1.players[x].techLevel = 1;
                }
            }

            Random random = new Random(game1.RandomSeed());

            // Three scrap belts clustered near (-1,550,000, -35,000, -800,000), differing mainly
            // in the third argument: 0.005, 0.010 and 0.020.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(0 - 1600000f, -35000, 0 - 810000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(0 - 1475000f, -35000, 0 - 800000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.020f, 1.0f, new Vector3(0 - 1550000f, -35000, 0 - 800000f), this);

            // The calls from here to the asteroid belts form five pairs mirrored through the
            // origin on X and Z, such as (1,300,000, -35,000, 110,000) and (-1,300,000, -35,000,
            // -110,000), each pair sharing its third argument.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(1300000, -35000, 110000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(0 - 1300000, -35000, 0 - 110000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(1175000, -35000, 100000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(0 - 1175000, -35000, 0 - 100000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.020f, 1.0f, new Vector3(1250000, -35000, 100000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.020f, 1.0f, new Vector3(0 - 1250000, -35000, 0 - 100000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(800000, -35000, 550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(0 - 800000, -35000, 0 - 550000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(875000, -35000, 650000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(0 - 875000, -35000, 0 - 650000), this);
 
            // Three asteroid belts share the centre (-2,000,000, 0, 0) and the first argument
            // 1,300,000; the second, third and fifth arguments step from (225,000, 0.05, 1.0) to
            // (125,000, 0.015, 5.0) to (25,000, 0.0025, 7.0).
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1300000, 225000, 0.05f, new Vector3(0 - 2000000, 0, 0), 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1300000, 125000, 0.015f, new Vector3(0 - 2000000, 0, 0), 5.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1300000, 25000, 0.0025f, new Vector3(0 - 2000000, 0, 0), 7.0f, this);
            
 
            // starting ship spawn points
            systemGame.level1.asteroidGenerator.CreateScrapBelt(100000, 125000, 0.010f, 2.0f, new Vector3(100000, 0, 400000), this);
            // The second belt at each spawn centre uses 50,000 as its first argument and twice the
            // third; the two centres, (100,000, 0, 400,000) and (-100,000, 0, -400,000), mirror
            // each other.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 125000, 0.020f, 2.0f, new Vector3(100000, 0, 400000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(100000, 125000, 0.010f, 2.0f, new Vector3(-100000, 0, -400000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 125000, 0.020f, 2.0f, new Vector3(-100000, 0, -400000), this);

            // Default camera target (1,250,000, 0, 0), replaced in the loop when a "player"
            // faction entry is placed.
            Vector3 startPos = new Vector3(1250000.0f, 0, 0);
            systemGame.lookAtPoint = startPos;
            // Starting at 0 makes the first included entry's circle point (1,700,000, 0, 0).
            float angle = 0;

            // Same observer rule as the first map: only index 1 can lower the count.
            int playersCountReduceObservers = game1.level1.players.Count;
            for (int playerIndex = 0; playerIndex < game1.level1.players.Count; playerIndex++)
            {
                if (game1.level1.players[playerIndex].factionType == "observer" && playerIndex == 1)
                {
                    playersCountReduceObservers -= 1;
                }
            }

            for (int playerIndex = 0; playerIndex < game1.level1.players.Count; playerIndex++)
            {
                if (game1.level1.players[playerIndex].factionName != "neutral" && game1.level1.players[playerIndex].factionType != "observer")
                {
                    // Circle point of radius 1,700,000; the enemy1 and enemy2 branches below
                    // replace X and Z, while "player" and any other name keep it.
                    startPos.X = 1.7f * 1000000.0f * (float)Math.Cos((double)angle);
                    startPos.Y = 0.0f;
                    startPos.Z = 1.7f * 1000000.0f * (float)Math.Sin((double)angle);
                    if (game1.level1.players[playerIndex].factionName == "enemy2")
                    {
                        startPos.X = -0.5f * 1000000.0f;
                        startPos.Z = -0.5f * 1000000.0f;
                        // The later pair of assignments wins, so enemy2 ends at (-10, 0, -10),
                        // just off the origin.
                        startPos.X = -10.0f;
                        startPos.Z = -10.0f;
                    }
                    if (game1.level1.players[playerIndex].factionName == "enemy1")
                    {
                        startPos.X = -1.5f * 1000000.0f;
                        startPos.Z = 1.5f * 1000000.0f;
                        // Likewise, enemy1 ends at (10, 0, 10), leaving the two enemies about 28
                        // units apart.
                        startPos.X = 10.0f;
                        startPos.Z = 10.0f;
                    }
                    // The angle passed is the one this entry's circle point used, before the step
                    // below.
                    AddRogueFleetUnits(game1.level1.players[playerIndex], startPos, startPos, angle);
                    // With player, enemy1 and enemy2 and no observer the step is π, so a "player"
                    // entry placed second lands near (-1,700,000, 0, 0).
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        angle += MathHelper.TwoPi / (playersCountReduceObservers - 1);
                    }

                    // both enemy and player look from the same spot
                    if (game1.level1.players[playerIndex].factionName == "player")
                    {
                        // The angle step does not touch startPos, so the camera target still holds
                        // this entry's spawn point.
                        systemGame.lookAtPoint = startPos;
                    }
                }
                // Shifts startPos 100,000 along X after every entry; the next included entry
                // rewrites X, Y and Z before using them.
                startPos += new Vector3(100000f, 0, 0);
            }
        }

        /// <summary>
        /// Sets up a blue-tinted map with fog of war off, three nebula spots, eight moons in two
        /// mirrored groups, four scrap belts on the +X side, an asteroid field around the origin
        /// and the same two-enemy layout as the previous map.
        /// </summary>
        public void InitCampaignSkirmishCorsairsBastionBoss1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            systemCloudColor = new Vector3(0.05f, 0.05f, 0.25f);
            systemCloudStrength = 0.15f;
            systemFogColor = new Vector3(0.1f, 0.1f, 0.5f);
            systemFogStrength = 0.15f;

            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000f * 1000000f / 150000000f, 0);

            Vector3 sunLookAt = new Vector3(0.8f, 0.05f, -0.5f);
            sunLookAt.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunLookAt, 5000f * 1000000f * (2000f / distanceToSun), 0);

            float minDistance = systemWidth * 2 / (distanceToSun * 0.1f);
            if (minDistance > 1.0f)
            {
                minDistance = 1.0f;
            }

            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * minDistance + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * minDistance + new Vector3(0.1f, 0.1f, 0.1f);

            //campaign nebula layer, this works better upon x rows 0f, and increass in y increments of 300000f

            //first set - back
            for (int x = 0; x < 1; x++)
            {
                // Same two back spots as the previous map, but both calls here end in 0 instead of
                // 2.
                for (int y = 0; y < 2; y++)
                {
                    Vector3 backPos = new Vector3(0, -250000f, -300000f);
                    Vector3 nebulaPos = new Vector3(300000f * x - 150000f, 0f, 600000f * y);

                    // we're doing two, less close to camera (first), cullnear, more close to camera (second with less north perlin warp and backing cloud sphere)
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);
                }
            }

            // third first, which give us some front right
            for (int x = 0; x < 1; x++)
            {
                // Front-right pair at (850,000, -450,000, -200,000), with last integers 2 and then
                // 0.
                for (int y = 0; y < 1; y++)
                {
                    Vector3 backPos = new Vector3(1000000.0f, -450000f, -200000f);
                    Vector3 nebulaPos = new Vector3(300000f * x - 150000f, 0f, 300000f * y - 0f);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);

                }
            }

            // fourth second, which give us some front left
            for (int x = 0; x < 1; x++)
            {
                // Front-left pair at (-1,150,000, -450,000, 200,000), with last integers 2 and
                // then 0.
                for (int y = 0; y < 1; y++)
                {
                    Vector3 backPos = new Vector3(-1000000.0f, -450000f, 200000f);
                    Vector3 nebulaPos = new Vector3(300000f * x - 150000f, 0f, 0f);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        backPos + nebulaPos, new Vector3(0, 0, 0), new Vector3(300000.0f * 2.0f, 100000f, 300000f * 2.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);

                }
            }

            for (int x = 0; x < game1.level1.players.Count; x++)
            {
                if (game1.level1.players[x].factionName != "neutral")
                {
                    game1.level1.players[x].techLevel = 1;
                }
            }

            Random random = new Random(game1.RandomSeed());

            // Each of the eight moons is built in the same sequence: set type, owner, atmosphere
            // and size, Initialize with a fresh index from FindNextNewIndex, name it, then add it
            // to the game's ActiveObjects, point currentSystem at this system, register it in
            // objectGrid and list it in celestialBodies.
            Moon aMoon = new Moon();            
            aMoon = new Moon();
            aMoon.planetType = 0;
            aMoon.owner = owner;
            aMoon.atmosphereStrength = 0.01f;
            aMoon.size = 23f;
            // Moons 1 to 4 sit on the -Z side between z -1,400,000 and -1,650,000, at x ±100,000
            // with size 23 and x ±150,000 with size 40.
            aMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(100000, 0, 0 - 1420000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            aMoon.objectName = "moon 1";
            game1.ActiveObjects.Add(aMoon);
            aMoon.currentSystem = this;
            objectGrid.AddID(aMoon);
            celestialBodies.Add(aMoon);

            aMoon = new Moon();
            aMoon.planetType = 0;
            aMoon.owner = owner;
            aMoon.atmosphereStrength = 0.01f;
            aMoon.size = 23f;
            aMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0 - 100000, 0, 0 - 1400000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            aMoon.objectName = "moon 2";
            game1.ActiveObjects.Add(aMoon);
            aMoon.currentSystem = this;
            objectGrid.AddID(aMoon);
            celestialBodies.Add(aMoon);

            aMoon = new Moon();
            aMoon.planetType = 0;
            aMoon.owner = owner;
            aMoon.atmosphereStrength = 0.01f;
            aMoon.size = 40f;
            aMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(150000, 0, 0 - 1600000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            aMoon.objectName = "moon 3";
            game1.ActiveObjects.Add(aMoon);
            aMoon.currentSystem = this;
            objectGrid.AddID(aMoon);
            celestialBodies.Add(aMoon);

            aMoon = new Moon();
            aMoon.planetType = 0;
            aMoon.owner = owner;
            aMoon.atmosphereStrength = 0.01f;
            aMoon.size = 40f;
            aMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0 - 150000, 0, 0 - 1650000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            aMoon.objectName = "moon 4";
            game1.ActiveObjects.Add(aMoon);
            aMoon.currentSystem = this;
            objectGrid.AddID(aMoon);
            celestialBodies.Add(aMoon);

            aMoon = new Moon();
            aMoon.planetType = 0;
            aMoon.owner = owner;
            aMoon.atmosphereStrength = 0.01f;
            aMoon.size = 23f;
            // Moons 5 to 8 mirror the first four through the origin: moon 1 at (100,000, 0,
            // -1,420,000) pairs with moon 6 at (-100,000, 0, 1,420,000), and sizes match within
            // each pair.
            aMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(100000, 0, 1400000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            aMoon.objectName = "moon 5";
            game1.ActiveObjects.Add(aMoon);
            aMoon.currentSystem = this;
            objectGrid.AddID(aMoon);
            celestialBodies.Add(aMoon);

            aMoon = new Moon();
            aMoon.planetType = 0;
            aMoon.owner = owner;
            aMoon.atmosphereStrength = 0.01f;
            aMoon.size = 23f;
            aMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0 - 100000, 0, 1420000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            aMoon.objectName = "moon 6";
            game1.ActiveObjects.Add(aMoon);
            aMoon.currentSystem = this;
            objectGrid.AddID(aMoon);
            celestialBodies.Add(aMoon);

            aMoon = new Moon();
            aMoon.planetType = 0;
            aMoon.owner = owner;
            aMoon.atmosphereStrength = 0.01f;
            aMoon.size = 40f;
            aMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(150000, 0, 1650000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            aMoon.objectName = "moon 7";
            game1.ActiveObjects.Add(aMoon);
            aMoon.currentSystem = this;
            objectGrid.AddID(aMoon);
            celestialBodies.Add(aMoon);

            aMoon = new Moon();
            aMoon.planetType = 0;
            aMoon.owner = owner;
            aMoon.atmosphereStrength = 0.01f;
            aMoon.size = 40f;
            aMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0 - 150000, 0, 1600000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            aMoon.objectName = "moon 8";
            game1.ActiveObjects.Add(aMoon);
            aMoon.currentSystem = this;
            objectGrid.AddID(aMoon);
            celestialBodies.Add(aMoon);

            // Four scrap belts on the +X side: at x 1,400,000 with z +450,000 and -550,000 and
            // third argument 0.005, then at x 1,475,000 with z +550,000 and -650,000 and third
            // argument 0.010.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(1400000f, -35000, 0 + 450000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(1400000f, -35000, 0 - 550000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(1475000f, -35000, 0 + 550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(1475000f, -35000, 0 - 650000), this);

            // Three asteroid belts centred on the origin with first argument 1,900,000; the
            // second, third and fifth arguments step from (225,000, 0.05, 2.0) to (125,000, 0.015,
            // 7.0) to (25,000, 0.0025, 10.0).
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1900000, 225000, 0.05f, new Vector3(0, 0, 0), 2.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1900000, 125000, 0.015f, new Vector3(0, 0, 0), 7.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1900000, 25000, 0.0025f, new Vector3(0, 0, 0), 10.0f, this);

            //distribute players in a circle around the central point 
            Vector3 startPos = new Vector3(1250000.0f, 0, 0);
            systemGame.lookAtPoint = startPos;
            // The walk below matches the previous map: enemy2 ends at (-10, 0, -10), enemy1 at
            // (10, 0, 10), and other included factions on the 1,700,000 circle.
            float angle = 0;

            // Only an observer at index 1 lowers this count.
            int playersCountReduceObservers = game1.level1.players.Count;
            for (int playerIndex = 0; playerIndex < game1.level1.players.Count; playerIndex++)
            {
                if (game1.level1.players[playerIndex].factionType == "observer" && playerIndex == 1)
                {
                    playersCountReduceObservers -= 1;
                }
            }

            for (int playerIndex = 0; playerIndex < game1.level1.players.Count; playerIndex++)
            {
                if (game1.level1.players[playerIndex].factionName != "neutral" && game1.level1.players[playerIndex].factionType !="observer")
                {
                    // The enemy branches below replace these X and Z values; "player" and any
                    // other name keep the circle point.
                    startPos.X = 1.7f * 1000000.0f * (float)Math.Cos((double)angle);
                    startPos.Y = 0.0f;
                    startPos.Z = 1.7f * 1000000.0f * (float)Math.Sin((double)angle);
                    if (game1.level1.players[playerIndex].factionName == "enemy2")
                    {
                        startPos.X = -0.5f * 1000000.0f;
                        startPos.Z = -0.5f * 1000000.0f;
                        startPos.X = -10.0f;
                        startPos.Z = -10.0f;
                    }
                    if (game1.level1.players[playerIndex].factionName == "enemy1" )
                    {
                        startPos.X = -1.5f * 1000000.0f;
                        startPos.Z = 1.5f * 1000000.0f;
                        startPos.X = 10.0f;
                        startPos.Z = 10.0f;
                    }
                    AddRogueFleetUnits(game1.level1.players[playerIndex], startPos, startPos, angle);
                    // Guarded by the full list count; the step itself divides by one less than the
                    // reduced count.
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        angle += MathHelper.TwoPi / (playersCountReduceObservers - 1);
                    }

                    // both enemy and player look from the same spot
                    if (game1.level1.players[playerIndex].factionName == "player")
                    {
                        // Set before the shift at the end of the iteration, so the camera target
                        // is this entry's spawn point.
                        systemGame.lookAtPoint = startPos;
                    }
                }
                startPos += new Vector3(100000f, 0, 0);
            }
        }
    }
}
