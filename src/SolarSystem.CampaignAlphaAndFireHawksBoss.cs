/*
 * Builds two campaign boss skirmish maps by writing straight into this system's shared fields
 * (lighting, Sun, lookAtPoint, the extra region lists) and into game1's object, marker, projectile
 * and trigger lists. Both Init methods follow the same path: tune lighting and the sun billboard,
 * scatter background nebula clusters, raise non-neutral players to tech level 1, add terrain or
 * hazards, then walk the player list and place each seated faction's fleet on a circle. The Alpha
 * map also builds three extra spatial regions and four linked wormhole pairs, with a tower-defense
 * path trigger for each pair, plus scrap spawners and rows of mines placed through
 * PlaceProximityMine.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Steamworks;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Sets up the Fire Hawks boss map. It reads game1.level1.players for tech levels and start
        /// positions, so the player list must already be filled before this runs. Afterwards the
        /// scene holds belts, nebulas and one fleet per seated faction.
        /// </summary>
        public void InitCampaignSkirmishFireHawksBoss1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            // Yellow-green tint for clouds and fog, both at quarter strength.
            systemCloudColor = new Vector3(.25f, .25f, .05f);
            systemCloudStrength = .25f;
            systemFogColor = new Vector3(.5f, .5f, .1f);
            systemFogStrength = .25f;

            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(.8f, .05f, -.5f), (5.0f * 1000 * 1000 * 1000) / distanceToSun, 0);
            // Normalizing the direction puts the Sun exactly distanceToSun units out. Its size is
            // 5e9 * (2000 / 1.5e8), about 66,667.
            Vector3 sunAtInfintyVector = new Vector3(.8f, .05f, -.5f);
            sunAtInfintyVector.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, sunAtInfintyVector * (distanceToSun), (5.0f * 1000 * 1000 * 1000) * (2000.0f / distanceToSun), 0);

            // Direct sunlight scales with system size: systemWidth * 2 / 15,000,000. For example,
            // a systemWidth of 3,000,000 gives 0.4. The clamp caps the factor at 1 for any
            // systemWidth of 7,500,000 or more.
            float sunLightMod = systemWidth * 2 / (distanceToSun * .1f);
            if (sunLightMod > 1)
                sunLightMod = 1;

            // Diffuse light is a warm tint scaled by sunLightMod plus a fixed floor, so it never
            // drops below (.22, .21, .2). With a mod of 0.4 it comes to about (.43, .41, .35).
            // Ambient light with the same mod is .14 per channel.
            systemLight = new Vector3(.525f, .5f, .375f) * sunLightMod + new Vector3(.22f, .21f, .2f);
            systemLightA = new Vector3(.1f, .1f, .1f) * sunLightMod + new Vector3(.1f, .1f, .1f);

            int x = 0; int z = 0;
            // x only takes 0 and z takes 0 and 1, so the clusters are centered at scatterRange +
            // offset = (-150000, -250000, -300000) and (-150000, -250000, 300000).
            for (x = 0; x < 1; x++)
            {
                for (z = 0; z < 2; z++)
                {
                    Vector3 scatterRange = new Vector3(0.0f, -250000, -300000);
                    Vector3 offset = new Vector3((300000) * x - 150000, 0, 600000 * z);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);

                   BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       scatterRange + offset,
                       new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                       new Vector2(7000, 7500), 6, 1.0f, 2);
                }
            }

            for (x = 0; x < 0; x++)
            {
                for (z = 0; z < 3; z++)
                {
                    Vector3 scatterRange = new Vector3(0.0f, -50000, -300000);
                       Vector3 offset = new Vector3((300000) * x, 0, 300000 * z);

                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                            scatterRange + offset,
                            new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000),
                            new Vector2(3000, 3500), 6, 1.0f, 2);
                }
            }

            for (x = 0; x < 1; x++)
            {
                for (z = 0; z < 1; z++)
                {
                    // One iteration, so these clusters sit at (850000, -450000, -200000).
                    Vector3 scatterRange = new Vector3(1000000.0f, -450000, -200000);
                    Vector3 offset = new Vector3((300000) * x - 150000, 0, (300000) * z);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 1);
                }
            }

            for (x = 0; x < 1; x++)
            {
                for (z = 0; z < 1; z++)
                {
                    // Mirror of the block above across the origin: the center is (-1150000,
                    // -450000, 200000).
                    Vector3 scatterRange = new Vector3(-1000000.0f, -450000, 200000);
                    Vector3 offset = new Vector3((300000) * x - 150000, 0, (300000) * z);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }


            // Observers are not excluded here, so every faction except "neutral" starts at tech
            // level 1.
            foreach (PlayerData currPlayer in game1.level1.players)
            {
                if (currPlayer.factionName != "neutral")
                {
                    currPlayer.techLevel = 1;
                }
            }

            Random rand = new Random(game1.RandomSeed());


            // Scrap belts are placed in pairs on the +X side, one on either side of z = 0. The
            // second pair has double the third argument of the first.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(1400000, -35000, 450000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, new Vector3(1400000, -35000, -550000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(1475000, -35000, 550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.010f, 1.0f, new Vector3(1475000, -35000, -650000), this);

            // All three asteroid belts share the center (-2000000, 0, 0) and the same first
            // argument, and differ in the second, third and fifth arguments.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1300000, 225000, 0.05f, new Vector3(-2000000, 0, 000000), 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1300000, 125000, 0.015f, new Vector3(-2000000, 0, 0), 5.0f, this);

            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1300000, 25000, 0.0025f, new Vector3(-2000000, 0, 0), 7.0f, this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(100000, 125000, 0.01f, 2.0f, new Vector3(-300000, 0, -800000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 125000, 0.02f, 2.0f, new Vector3(-300000, 0, -800000), this);

            // This value is also the camera target kept when no faction named "player" gets a
            // start position below.
            Vector3 startPosition = new Vector3(1250000, 0, 0);

            systemGame.lookAtPoint = startPosition;



            float rotation = (float)0.0f;

            // The count used to space fleets around the circle. It drops by one only when the
            // player at index 1 is an observer. An observer at any other index leaves the count
            // unchanged.
            int number_of_players = game1.level1.players.Count;

            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                if (game1.level1.players[k].factionType == "observer" && k == 1)
                    number_of_players -= 1;
            }

            // Only factions that are neither "neutral" nor observers get a fleet and advance the
            // angle.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" &&
                    game1.level1.players[i].factionType != "observer")
                {
                    
                    // Each seated faction starts on a circle of radius 1,700,000 in the XZ plane.
                    // With three players and no observer, the step is 2π/2 = π, so the first goes
                    // to (1700000, 0, 0) and the next to (-1700000, 0, 0).
                    startPosition.X = (float)(1700000) * (float)Math.Cos(rotation);
                    startPosition.Y = 0;
                    startPosition.Z = (float)(1700000) * (float)Math.Sin(rotation);

                    // The two boss factions skip the circle and start next to the origin: enemy2
                    // at (-10, 0, -10) and enemy1 at (10, 0, 10). The angle still advances for
                    // them.
                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        startPosition.X = -500000;
                        startPosition.Z = -500000;
                        startPosition.X = -10;
                        startPosition.Z = -10;
                    }
                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        startPosition.X = -1500000;
                        startPosition.Z = 1500000;
                        startPosition.X = 10;
                        startPosition.Z = 10;
                    }

                    // The same point is passed as both position arguments, and the current angle
                    // is passed with it.
                    AddRogueFleetUnits(game1.level1.players[i],
                        startPosition, startPosition, rotation);

                    // Skips the angle step when the list holds a single player.
                    if ((game1.level1.players.Count - 1) != 0)
                    {
                        rotation += (float)(2 * Math.PI / (float)(number_of_players - 1));
                    }

                    if (game1.level1.players[i].factionName == "player")
                    {
                        // Points the camera at the human faction's fleet.
                        systemGame.lookAtPoint = startPosition;
                    }
                }

                startPosition += new Vector3(100000, 0, 0);
            }
        }

        /// <summary>
        /// Sets up the Alpha boss map. Region grids are built first, because the wormhole entrances
        /// register with extraObjectGrids[0..2] and the path-trigger loop reads those lists.
        /// Lighting, nebulas, spawners, mines and fleets follow.
        /// </summary>
        public void InitCampaignSkirmishAlphaBoss1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            Vector3 start = new Vector3(1500000, 0, 1500000);
            int width = 1500000;
            int height = 1500000;

            // The first region starts at the origin, is 3,900,000 wide (3,000,000 + 900,000) and
            // 1,500,000 high, and is split into 16 x 16 cells. Init receives half extents of
            // 1,950,000 and 750,000.
            start = new Vector3(0, 0, 0);
            width = 1500000 * 2+(int)(1500000 * 0.6);
            height = 1500000;

            //setup extraObjectQuadTree1
            ObjectQuadTree tempOQT = new ObjectQuadTree();
            // The quadtree, grid quadtree and grid of a region share one start point. Each
            // region's extraIndex (0, 1, 2) matches its position in the three extra lists, so
            // index i refers to the same region in each list.
            tempOQT.Init(game1.Content, width / 2, height / 2, start, null);

            extraObjectQuadTrees.Add(tempOQT);
            //setup extraObjectGridQuadTree1
            ObjectGridQuadTree tempOGQT = new ObjectGridQuadTree();
            tempOGQT.globalOffset = start;
            tempOGQT.extraIndex = 0;
            tempOGQT.Init(game1, game1.Content, width / 2, height / 2, start, null);
            tempOGQT.SetupTree(game1, 16, 16, width, height);
            extraObjectGridQuadTrees.Add(tempOGQT);
            //setup extraObjectGrid1
            ObjectGrid tempOG = new ObjectGrid();
            tempOG.offsetPosition = start;
            tempOG.OGSystemID = systemID;
            tempOG.extraIndex = 0;
            tempOG.Initialize(game1, 16, 16, width, height);
            extraObjectGrids.Add(tempOG);

            // The second region is 2,400,000 x 1,100,000 at (-950000, 0, 1625000), split into 16 x
            // 8 cells to follow its wider aspect.
            start = new Vector3(-950000, 0, 1625000);
            width = 2400000;
            height = 1100000;
            //setup extraObjectQuadTree2
            tempOQT = new ObjectQuadTree();
            tempOQT.Init(game1.Content, width / 2, height / 2, start, null);

            extraObjectQuadTrees.Add(tempOQT);
            //setup extraObjectGridQuadTree2
            tempOGQT = new ObjectGridQuadTree();
            tempOGQT.globalOffset = start;
            tempOGQT.extraIndex = 1;
            tempOGQT.Init(game1, game1.Content, width / 2, height / 2, start, null);
            tempOGQT.SetupTree(game1, 16, 8, width, height);
            extraObjectGridQuadTrees.Add(tempOGQT);
            //setup extraObjectGrid2
            tempOG = new ObjectGrid();
            tempOG.offsetPosition = start;
            tempOG.OGSystemID = systemID;
            tempOG.extraIndex = 1;
            tempOG.Initialize(game1, 16, 8, width, height);
            extraObjectGrids.Add(tempOG);

            // The third region mirrors the second through the origin, at (950000, 0, -1625000).
            start = new Vector3(950000, 0, -1625000);
            width = 2400000;
            height = 1100000;
            //setup extraObjectQuadTree3
            tempOQT = new ObjectQuadTree();
            tempOQT.Init(game1.Content, width / 2, height / 2, start, null);

            extraObjectQuadTrees.Add(tempOQT);
            //setup extraObjectGridQuadTree3
            tempOGQT = new ObjectGridQuadTree();
            tempOGQT.globalOffset = start;
            tempOGQT.extraIndex = 2;
            tempOGQT.Init(game1, game1.Content, width / 2, height / 2, start, null);
            tempOGQT.SetupTree(game1, 16, 8, width, height);
            extraObjectGridQuadTrees.Add(tempOGQT);
            //setup extraObjectGrid3
            tempOG = new ObjectGrid();
            tempOG.offsetPosition = start;
            tempOG.OGSystemID = systemID;
            tempOG.extraIndex = 2;
            tempOG.Initialize(game1, 16, 8, width, height);
            extraObjectGrids.Add(tempOG);

            // Each exit is created before its entrance, because the entrance stores a reference to
            // it in wormholeExit. All wormholes use the same fixed Y rotation and are registered
            // in both ActiveObjects and objectGrid.
            Vector3 pos = new Vector3(-600000, 0, 1150000);
            WormholeExit tempWOut = new WormholeExit();
            tempWOut.wormholePermanent = true;
            tempWOut.owner = "neutral";
            tempWOut.alwaysDraws = true;
            tempWOut.hasExitBeam = false;
            tempWOut.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(tempWOut);
            tempWOut.currentSystem = this;
            objectGrid.AddID(tempWOut);


            pos = new Vector3(-600000, 0, 650000);
            WormholeEntrance tempWIn = new WormholeEntrance();
            tempWIn.wormholePermanent = true;
            tempWIn.owner = "neutral";
            tempWIn.alwaysDraws = true;
            tempWIn.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            // Pair 1 runs from the entrance at (-600000, 0, 650000) to the exit at (-600000, 0,
            // 1150000). The entrance is listed under region 0.
            tempWIn.wormholeExit = tempWOut;
            game1.ActiveObjects.Add(tempWIn);
            tempWIn.currentSystem = this;
            objectGrid.AddID(tempWIn);
            extraObjectGrids[0].wormholeEntrances.Add(tempWIn);

            pos = new Vector3(-800000, 0, 650000);
            WormholeExit tempWOut2 = new WormholeExit();
            tempWOut2.wormholePermanent = true;
            tempWOut2.owner = "neutral";
            tempWOut2.alwaysDraws = true;
            tempWOut2.hasExitBeam = false;
            tempWOut2.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(tempWOut2);
            tempWOut2.currentSystem = this;
            objectGrid.AddID(tempWOut2);

            pos = new Vector3(-800000, 0, 1150000);
            WormholeEntrance tempWIn2 = new WormholeEntrance();
            tempWIn2.wormholePermanent = true;
            tempWIn2.owner = "neutral";
            tempWIn2.alwaysDraws = true;
            tempWIn2.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            // Pair 2 runs the opposite way along x = -800000: from z 1150000 to z 650000. Its
            // entrance is listed under region 1.
            tempWIn2.wormholeExit = tempWOut2;
            game1.ActiveObjects.Add(tempWIn2);
            tempWIn2.currentSystem = this;
            objectGrid.AddID(tempWIn2);
            extraObjectGrids[1].wormholeEntrances.Add(tempWIn2);


            //2nd area wormholes

            pos = new Vector3(600000, 0, -1150000);
            WormholeExit tempWOut3 = new WormholeExit();
            tempWOut3.wormholePermanent = true;
            tempWOut3.owner = "neutral";
            tempWOut3.alwaysDraws = true;
            tempWOut3.hasExitBeam = false;
            tempWOut3.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(tempWOut3);
            tempWOut3.currentSystem = this;
            objectGrid.AddID(tempWOut3);

            pos = new Vector3(600000, 0, -650000);
            WormholeEntrance tempWIn3 = new WormholeEntrance();
            tempWIn3.wormholePermanent = true;
            tempWIn3.owner = "neutral";
            tempWIn3.alwaysDraws = true;
            tempWIn3.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            // Pair 3 runs from z -650000 to z -1150000 at x = 600000, and is also listed under
            // region 0. Region 0 therefore ends up with two entrances.
            tempWIn3.wormholeExit = tempWOut3;
            game1.ActiveObjects.Add(tempWIn3);
            tempWIn3.currentSystem = this;
            objectGrid.AddID(tempWIn3);
            extraObjectGrids[0].wormholeEntrances.Add(tempWIn3);

            pos = new Vector3(800000, 0, -650000);
            WormholeExit tempWOut4 = new WormholeExit();
            tempWOut4.wormholePermanent = true;
            tempWOut4.owner = "neutral";
            tempWOut4.alwaysDraws = true;
            tempWOut4.hasExitBeam = false;
            tempWOut4.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(tempWOut4);
            tempWOut4.currentSystem = this;
            objectGrid.AddID(tempWOut4);

            pos = new Vector3(800000, 0, -1150000);
            WormholeEntrance tempWIn4 = new WormholeEntrance();
            tempWIn4.wormholePermanent = true;
            tempWIn4.owner = "neutral";
            tempWIn4.alwaysDraws = true;
            tempWIn4.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            // Pair 4 runs from z -1150000 to z -650000 at x = 800000, and is listed under region
            // 2.
            tempWIn4.wormholeExit = tempWOut4;
            game1.ActiveObjects.Add(tempWIn4);
            tempWIn4.currentSystem = this;
            objectGrid.AddID(tempWIn4);
            extraObjectGrids[2].wormholeEntrances.Add(tempWIn4);

            
            // Creates one trigger per registered entrance, with ids built from the region index
            // and the list index: path0_0, path0_1, path1_0 and path2_0.
            for (int i = 0; i < extraObjectGrids.Count; i++)
            {
                for (int k = 0; k < extraObjectGrids[i].wormholeEntrances.Count; k++)
                {
                    Trigger eCPathToMainArea = new Trigger();
                    eCPathToMainArea.idString = "path" + i.ToString() + "_" + k.ToString();
                    TriggerResultTowerDefensePath eCPathToMainAreaPath = new TriggerResultTowerDefensePath();
                    // Every trigger gets its own ArrowTD marker, always at (750000, 0, -700000)
                    // and owned by "enemy". The path result finds it through markerID.
                    ArrowTD tempArrowPath = new ArrowTD();
                    tempArrowPath.owner = "enemy";
                    tempArrowPath.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        new Vector3(750000, 0, -700000), new Vector3(0, (float)-5.497625, 0), game1.FindNextNewMarkerIndex());
                    tempArrowPath.size = 25;
                    eCPathToMainAreaPath.markerID = tempArrowPath.id;
                    game1.ActiveMarkers.Add(tempArrowPath);
                    // Builds three rays from the entrance toward its exit. XNA's Ray stores its
                    // second argument as Direction, so here each ray's Direction holds the next
                    // point. For pair 1, half the gap is (0, 0, 250000), so the midpoint is
                    // (-600000, 0, 900000). The unit direction times 50,000 puts endPath at
                    // (-600000, 0, 1100000), and the last ray's second point, exit minus 50,000
                    // along the axis, is that same point.
                    Vector3 wormholeDir = extraObjectGrids[i].wormholeEntrances[k].wormholeExit.position - extraObjectGrids[i].wormholeEntrances[k].position;
                    // The midpoint must be taken before normalizing, because the same vector is
                    // reused as the 50,000-unit pullback.
                    wormholeDir /= 2;
                    Vector3 middlePos = wormholeDir + extraObjectGrids[i].wormholeEntrances[k].position;
                    eCPathToMainAreaPath.initialPath.Add(new Ray(extraObjectGrids[i].wormholeEntrances[k].position, middlePos));
                    Vector3 endPath = extraObjectGrids[i].wormholeEntrances[k].wormholeExit.position;
                    wormholeDir.Normalize();
                    wormholeDir *= 50000;
                    endPath -= wormholeDir;
                    eCPathToMainAreaPath.initialPath.Add(new Ray(middlePos, endPath));
                    eCPathToMainAreaPath.initialPath.Add(new Ray(endPath, extraObjectGrids[i].wormholeEntrances[k].wormholeExit.position - wormholeDir));
                    eCPathToMainArea.results.Add(eCPathToMainAreaPath);
                    game1.level1.triggers.Add(eCPathToMainArea);
                }
            }





            // Same sun placement and light formula as the Fire Hawks map, so the same worked
            // numbers apply.
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(.8f, .05f, -.5f), (5.0f * 1000 * 1000 * 1000) / distanceToSun, 0);
            Vector3 sunAtInfintyVector = new Vector3(.8f, .05f, -.5f);
            sunAtInfintyVector.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, sunAtInfintyVector * (distanceToSun), (5.0f * 1000 * 1000 * 1000) * (2000.0f / distanceToSun), 0);

            float sunLightMod = systemWidth * 2 / (distanceToSun * .1f);
            if (sunLightMod > 1)
                sunLightMod = 1;

            systemLight = new Vector3(.525f, .5f, .375f) * sunLightMod + new Vector3(.22f, .21f, .2f);
            systemLightA = new Vector3(.1f, .1f, .1f) * sunLightMod + new Vector3(.1f, .1f, .1f);

            foreach (PlayerData currPlayer in game1.level1.players)
            {
                if (currPlayer.factionName != "neutral")
                {
                    currPlayer.techLevel = 1;
                }
            }

            int x = 0; int z = 0;
            // Same nebula layout as the Fire Hawks map, with the last argument set to 0 where that
            // map passed 2 or 1.
            for (x = 0; x < 1; x++)
            {
                for (z = 0; z < 2; z++)
                {
                    Vector3 scatterRange = new Vector3(0.0f, -250000, -300000);
                    Vector3 offset = new Vector3((300000) * x - 150000, 0, 600000 * z);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       scatterRange + offset,
                       new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                       new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (x = 0; x < 0; x++)
            {
                for (z = 0; z < 3; z++)
                {
                    Vector3 scatterRange = new Vector3(0.0f, -50000, -300000);
                    Vector3 offset = new Vector3((300000) * x, 0, 300000 * z);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000),
                        new Vector2(3000, 3500), 6, 1.0f, 2);
                }
            }

            for (x = 0; x < 1; x++)
            {
                for (z = 0; z < 1; z++)
                {
                    Vector3 scatterRange = new Vector3(1000000.0f, -450000, -200000);
                    Vector3 offset = new Vector3((300000) * x - 150000, 0, (300000) * z);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (x = 0; x < 1; x++)
            {
                for (z = 0; z < 1; z++)
                {
                    Vector3 scatterRange = new Vector3(-1000000.0f, -450000, 200000);
                    Vector3 offset = new Vector3((300000) * x - 150000, 0, (300000) * z);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        scatterRange + offset,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }




            // Two neutral scrap spawners with the same settings, at (-200000, -35000, 1450000) and
            // (1700000, -35000, -1450000). The tuning values are assigned after Initialize, so
            // they replace whatever Initialize set.
            pos = new Vector3(-200000, -35000, 1450000);
            ScrapSpawner tempScrapSpawner = new ScrapSpawner();
            tempScrapSpawner.owner = "neutral";
            tempScrapSpawner.Initialize(game1, game1.Content,
                game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            tempScrapSpawner.scrapScanRange = 200000;
            tempScrapSpawner.scrapValueThreshold = 500000;
            tempScrapSpawner.scrapScanTimerMax = 10;
            tempScrapSpawner.scrapSpawnTimerMax = 10;
            tempScrapSpawner.numScrapToSpawn = 3;
            game1.ActiveObjects.Add(tempScrapSpawner);
            tempScrapSpawner.currentSystem = this;
            objectGrid.AddID(tempScrapSpawner);

            pos = new Vector3(1700000, -35000, -1450000);
            ScrapSpawner tempScrapSpawner2 = new ScrapSpawner();
            tempScrapSpawner2.owner = "neutral";
            tempScrapSpawner2.Initialize(game1, game1.Content,
                game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            tempScrapSpawner2.scrapScanRange = 200000;
            tempScrapSpawner2.scrapValueThreshold = 500000;
            tempScrapSpawner2.scrapScanTimerMax = 10;
            tempScrapSpawner2.scrapSpawnTimerMax = 10;
            tempScrapSpawner2.numScrapToSpawn = 3;
            game1.ActiveObjects.Add(tempScrapSpawner2);
            tempScrapSpawner2.currentSystem = this;
            objectGrid.AddID(tempScrapSpawner2);

            // Mine rows owned by enemy1 with damage 10000 and lifespan 175000. At x = 1,000,000,
            // seven mines run from z -730000 to -310000 and seven from 730000 down to 310000,
            // leaving a gap at the center. At x = 450000, four plus three mines cover z -210000
            // through 210000 in steps of 70,000.
            for (int i = 0; i < 7; i++)
            {
                PlaceProximityMine(game1, "enemy1", new Vector3(1000000, 0, -730000 + 70000 * i), 10000, 175000);
            }
            for (int i = 0; i < 7; i++)
            {
                PlaceProximityMine(game1, "enemy1", new Vector3(1000000, 0, 730000 - 70000 * i), 10000, 175000);
            }
            for (int i = 0; i < 4; i++)
            {
                PlaceProximityMine(game1, "enemy1", new Vector3(450000, 0, -70000 * i), 10000, 175000);
            }
            for (int i = 0; i < 3; i++)
            {
                PlaceProximityMine(game1, "enemy1", new Vector3(450000, 0, 70000 + 70000 * i), 10000, 175000);
            }

            Vector3 startPosition = new Vector3(1250000, 0, 0);

            systemGame.lookAtPoint = startPosition;



            // Starting the angle at π/4 puts the first seated fleet at about (1060660, 0, 1060660)
            // on a circle of radius 1,500,000.
            float rotation = (float)0.0f + ((float)System.Math.PI / 4.0f);

            int number_of_players = game1.level1.players.Count;

            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                if (game1.level1.players[k].factionType == "observer" && k == 1)
                    number_of_players -= 1;
            }

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" &&
                    game1.level1.players[i].factionType != "observer")
                {

                    startPosition.X = (float)(1500000) * (float)Math.Cos(rotation);
                    startPosition.Y = 0;
                    startPosition.Z = (float)(1500000) * (float)Math.Sin(rotation);

                    AddRogueFleetUnits(game1.level1.players[i],
                        startPosition, startPosition, rotation);

                    if ((game1.level1.players.Count - 1) != 0)
                    {
                        rotation += (float)(2 * Math.PI / (float)(number_of_players - 1));
                    }

                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = startPosition;
                    }
                }
                startPosition += new Vector3(100000, 0, 0);
            }
        }

        /// <summary>
        /// Adds a stationary mine at inPos to ActiveProjectiles rather than ActiveObjects. Fields
        /// are set after Initialize so that they override the values Initialize gives. Speed and
        /// baseSpeed of 0 keep it in place, and inTime becomes its lifespan.
        /// </summary>
        public void PlaceProximityMine(Game1 game1, string owner, Vector3 inPos, float inDamage, float inTime)
        {
            ProximityMine1 tempHead = new ProximityMine1();
            tempHead.owner = owner;
            tempHead.damage = inDamage;
            tempHead.explodesAtTargetLocation = true;
            tempHead.currentSystem = this;
            tempHead.Initialize(game1, game1.Content, game1.GraphicsDevice, inPos, new Vector3(0, 0, 0), 0);
            tempHead.damage = inDamage;
            tempHead.usesRay = false;
            tempHead.hitsAsteroids = false;
            tempHead.objectAlpla = .75f;
            tempHead.currentSystem = this;
            // Scales the model up 40 times for both collision size and drawing.
            tempHead.size *= 40;
            tempHead.displaySize *= 40;
            // Each pass overwrites modelRadius, so the result comes from the last mesh: its
            // bounding radius * 100 * the already scaled size.
            for (int i = 0; i < tempHead.getObjectModel().Meshes.Count; i++)
                tempHead.modelRadius = tempHead.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * tempHead.size;
            tempHead.speed = 0;
            tempHead.baseSpeed = 0;
            tempHead.lifespan = inTime;
            tempHead.color = new Vector3(175, 0, 255);
            game1.ActiveProjectiles.Add(tempHead);
        }
    }
}
