/*
 * Builds two campaign maps on a SolarSystem: the escort-cruiser map and the build-up-outposts map.
 * Each method first sets up offset regions by appending one ObjectQuadTree, one ObjectGridQuadTree
 * and one ObjectGrid per region to three parallel lists, so the same list index and extraIndex
 * refer to the same region in all three. The escort map then links wormhole entrances to exits and
 * lists each entrance in one region's grid. A later loop in both methods turns every listed
 * entrance into a named tower-defense path trigger with an enemy arrow marker, so entrances must
 * be registered before that loop runs. Both methods then place the sun, derive system light from
 * systemWidth and distanceToSun, set tech levels, add scenery, and spread each non-neutral,
 * non-observer player's fleet around a 1,500,000-unit circle through AddRogueFleetUnits.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Sets up five offset regions, four wormhole entrance/exit pairs, one path trigger per
        /// listed entrance, sun and lighting, a moon, a gas giant, scrap belts, nebula clusters and
        /// player fleets. Later steps read extraObjectGrids by index, so the region blocks must
        /// come first and in this order.
        /// </summary>
        public void InitCampaignEscortCruiser1(Game1 game1, string owner)
        {
            // Region 0 spans 1,500,000 by 1,500,000 units; the two Init calls receive half of each
            // side. The extraIndex values set below assume each list was empty when this method
            // began, so that index 0 here is also list position 0.
            Vector3 trialPosition = new Vector3(2800000, 0, -200000);
            int width = 1500000;
            int height = 1500000;
            ObjectQuadTree quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            ObjectGridQuadTree extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 0;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            // The grid quad tree and the ObjectGrid are given the same 16 by 16 cell counts and
            // size, which gives cells of 1,500,000 / 16 = 93,750 units per side; keep the two
            // calls matching if the region changes.
            extraObjectGridQuadTree.SetupTree(game1, 16, 16, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            ObjectGrid newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 0;
            newExtraObjectGrid.Initialize(game1, 16, 16, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);

            // Region 1 is twice as wide as it is tall, so it gets 16 by 8 cells, which makes each
            // cell square at 1,600,000 / 16 = 800,000 / 8 = 100,000 units.
            trialPosition = new Vector3(1000000, 0, 1000000);
            width = 1600000;
            height = 800000;
            quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 1;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectGridQuadTree.SetupTree(game1, 16, 8, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 1;
            newExtraObjectGrid.Initialize(game1, 16, 8, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);

            // Region 2 is the transposed shape of region 1, so the counts swap to 8 by 16 and
            // cells stay 100,000 units square.
            trialPosition = new Vector3(700000, 0, -600000);
            width = 800000;
            height = 1600000;
            quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 2;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectGridQuadTree.SetupTree(game1, 8, 16, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 2;
            newExtraObjectGrid.Initialize(game1, 8, 16, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);

            // Region 3 repeats region 1's 1,600,000 by 800,000 shape and 16 by 8 cells at a
            // different position.
            trialPosition = new Vector3(-1000000, 0, -1100000);
            width = 1600000;
            height = 800000;
            quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 3;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectGridQuadTree.SetupTree(game1, 16, 8, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 3;
            newExtraObjectGrid.Initialize(game1, 16, 8, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);

            // Region 4 mirrors region 0 through the origin, with the same size and cell counts. No
            // entrance is added to this region below, so the path loop creates no trigger for
            // index 4.
            trialPosition = new Vector3(-2800000, 0, 200000);
            width = 1500000;
            height = 1500000;
            quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 4;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectGridQuadTree.SetupTree(game1, 16, 16, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 4;
            newExtraObjectGrid.Initialize(game1, 16, 16, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);

            // First exit point. The rotation of 1.57075 around Y is used for every wormhole, moon
            // and planet in this method. The exit is only added to the main objectGrid, not to an
            // extra region.
            Vector3 destinationWarpPoint = new Vector3(1700000, 0, 1000000);
            WormholeExit destinationWarper;
            destinationWarper = new WormholeExit();
            destinationWarper.wormholePermanent = true;
            destinationWarper.owner = "neutral";
            destinationWarper.alwaysDraws = true;
            destinationWarper.hasExitBeam = false;
            destinationWarper.Initialize(game1, game1.Content,
                game1.GraphicsDevice, destinationWarpPoint,
                new Vector3(0f, 1.57075f, 0f),
                game1.FindNextNewIndex());

            // The exit is placed in ActiveObjects before its currentSystem is set and before it is
            // registered in the main objectGrid; all the objects below follow the same three
            // steps.
            game1.ActiveObjects.Add(destinationWarper);

            destinationWarper.currentSystem = this;
            objectGrid.AddID(destinationWarper);

            // Entrance for the first pair. Linking wormholeExit is what the path loop later reads
            // to find where this entrance leads.
            Vector3 warperPoint = new Vector3(2150000, 0, 450000);
            WormholeEntrance warper = new WormholeEntrance();
            warper.wormholePermanent = true;
            warper.owner = "neutral";
            warper.alwaysDraws = true;
            warper.Initialize(game1, game1.Content,
                game1.GraphicsDevice, warperPoint,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            warper.wormholeExit = destinationWarper;

            game1.ActiveObjects.Add(warper);

            warper.currentSystem = this;
            objectGrid.AddID(warper);

            // Listing the entrance in region 0 makes it entrance 0 of grid 0, so the trigger loop
            // names its trigger "path0_0".
            extraObjectGrids[0].wormholeEntrances.Add(warper);

            // Second pair; its entrance is listed in region 1 and produces trigger "path1_0".
            Vector3 destinationWarpPoint2 = new Vector3(700000, 0, 100000);
            WormholeExit destinationWarper2;
            destinationWarper2 = new WormholeExit();
            destinationWarper2.wormholePermanent = true;
            destinationWarper2.owner = "neutral";
            destinationWarper2.alwaysDraws = true;
            destinationWarper2.hasExitBeam = false;
            destinationWarper2.Initialize(game1, game1.Content,
                game1.GraphicsDevice, destinationWarpPoint2,
                new Vector3(0f, 1.57075f, 0f),
                game1.FindNextNewIndex());

            game1.ActiveObjects.Add(destinationWarper2);

            destinationWarper2.currentSystem = this;
            objectGrid.AddID(destinationWarper2);

            Vector3 warperPoint2 = new Vector3(300000, 0, 700000);
            WormholeEntrance warper2 = new WormholeEntrance();
            warper2.wormholePermanent = true;
            warper2.owner = "neutral";
            warper2.alwaysDraws = true;
            warper2.Initialize(game1, game1.Content,
                game1.GraphicsDevice, warperPoint2,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            warper2.wormholeExit = destinationWarper2;

            game1.ActiveObjects.Add(warper2);

            warper2.currentSystem = this;
            objectGrid.AddID(warper2);

            extraObjectGrids[1].wormholeEntrances.Add(warper2);

            // Third pair; its entrance is listed in region 2 and produces trigger "path2_0".
            Vector3 destinationWarpPoint3 = new Vector3(-300000, 0, -1100000);
            WormholeExit destinationWarper3;
            destinationWarper3 = new WormholeExit();
            destinationWarper3.wormholePermanent = true;
            destinationWarper3.owner = "neutral";
            destinationWarper3.alwaysDraws = true;
            destinationWarper3.hasExitBeam = false;
            destinationWarper3.Initialize(game1, game1.Content,
                game1.GraphicsDevice, destinationWarpPoint3,
                new Vector3(0f, 1.57075f, 0f),
                game1.FindNextNewIndex());

            game1.ActiveObjects.Add(destinationWarper3);

            destinationWarper3.currentSystem = this;
            objectGrid.AddID(destinationWarper3);

            Vector3 warperPoint3 = new Vector3(400000, 0, -1300000);
            WormholeEntrance warper3 = new WormholeEntrance();
            warper3.wormholePermanent = true;
            warper3.owner = "neutral";
            warper3.alwaysDraws = true;
            warper3.Initialize(game1, game1.Content,
                game1.GraphicsDevice, warperPoint3,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            warper3.wormholeExit = destinationWarper3;

            game1.ActiveObjects.Add(warper3);

            warper3.currentSystem = this;
            objectGrid.AddID(warper3);

            extraObjectGrids[2].wormholeEntrances.Add(warper3);

            // Fourth pair; its entrance is listed in region 3 and produces trigger "path3_0".
            Vector3 destinationWarpPoint4 = new Vector3(-2150000, 0, -450000);
            WormholeExit destinationWarper4;
            destinationWarper4 = new WormholeExit();
            destinationWarper4.wormholePermanent = true;
            destinationWarper4.owner = "neutral";
            destinationWarper4.alwaysDraws = true;
            destinationWarper4.hasExitBeam = false;
            destinationWarper4.Initialize(game1, game1.Content,
                game1.GraphicsDevice, destinationWarpPoint4,
                new Vector3(0f, 1.57075f, 0f),
                game1.FindNextNewIndex());

            game1.ActiveObjects.Add(destinationWarper4);

            destinationWarper4.currentSystem = this;
            objectGrid.AddID(destinationWarper4);

            Vector3 warperPoint4 = new Vector3(-1700000, 0, -800000);
            WormholeEntrance warper4 = new WormholeEntrance();
            warper4.wormholePermanent = true;
            warper4.owner = "neutral";
            warper4.alwaysDraws = true;
            warper4.Initialize(game1, game1.Content,
                game1.GraphicsDevice, warperPoint4,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            warper4.wormholeExit = destinationWarper4;

            game1.ActiveObjects.Add(warper4);

            warper4.currentSystem = this;
            objectGrid.AddID(warper4);

            extraObjectGrids[3].wormholeEntrances.Add(warper4);

            // Walks every region and every entrance listed in it, building one trigger per
            // entrance. The id "path" + j + "_" + i records the region index and the entrance's
            // position in that region's list.
            for (int j = 0; j < extraObjectGrids.Count; j++)
            {
                for (int i = 0; i < extraObjectGrids[j].wormholeEntrances.Count; i++)
                {
                    // Each trigger holds a single TriggerResultTowerDefensePath that points at a
                    // freshly created marker through markerID.
                    Trigger newTrigger = new Trigger();
                    newTrigger.idString = "path" + j + "_" + i;
                    TriggerResultTowerDefensePath tdResult = new TriggerResultTowerDefensePath();
                    // Every marker gets the same fixed position, rotation and size of 25, and is
                    // owned by "enemy"; it is added to ActiveMarkers, not ActiveObjects, and its
                    // index comes from FindNextNewMarkerIndex.
                    ArrowTD arrow8 = new ArrowTD();
                    arrow8.owner = "enemy";
                    arrow8.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        new Vector3(750000, 0, -700000),
                        new Vector3(0f, -5.497625f, 0f),
                        game1.FindNextNewMarkerIndex());
                    arrow8.size = 25;
                    tdResult.markerID = arrow8.id;

                    game1.ActiveMarkers.Add(arrow8);

                    // Vector from entrance to exit, halved to find the midpoint. For the first
                    // pair, (1,700,000, 0, 1,000,000) minus (2,150,000, 0, 450,000) is (-450,000,
                    // 0, 550,000); half is (-225,000, 0, 275,000), so wayPoint is (1,925,000, 0,
                    // 725,000).
                    Vector3 pathOffset = extraObjectGrids[j].wormholeEntrances[i].wormholeExit.position - extraObjectGrids[j].wormholeEntrances[i].position;
                    pathOffset /= 2f;
                    Vector3 wayPoint = pathOffset + extraObjectGrids[j].wormholeEntrances[i].position;
                    // Ray's constructor stores its second argument in Direction, so each path Ray
                    // here carries a start point and an end point rather than a unit direction.
                    tdResult.initialPath.Add(new Ray(extraObjectGrids[j].wormholeEntrances[i].position, wayPoint));
                    Vector3 preWayPoint = extraObjectGrids[j].wormholeEntrances[i].wormholeExit.position;
                    // The half-vector is turned into a 50,000-unit step along the travel line. For
                    // the first pair its length is about 355,316, giving roughly (-31,660, 0,
                    // 38,700), so preWayPoint lands near (1,731,660, 0, 961,300), just short of
                    // the exit. An entrance placed exactly on its exit would make the vector zero
                    // and Normalize would yield NaN components.
                    pathOffset.Normalize();
                    pathOffset *= 50000f;
                    preWayPoint -= pathOffset;
                    tdResult.initialPath.Add(new Ray(wayPoint, preWayPoint));
                    tdResult.initialPath.Add(new Ray(preWayPoint, extraObjectGrids[j].wormholeEntrances[i].wormholeExit.position - pathOffset));
                    newTrigger.results.Add(tdResult);

                    // The trigger is added to level1's list, where it can be found by its
                    // idString.
                    game1.level1.triggers.Add(newTrigger);
                }
            }

            // The sun distance drives both the sun billboard's placement and the lighting factor
            // computed below.
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, 
                distanceToSun * new Vector3(0.8f, 0.05f, -0.5f),
                5000000000f / distanceToSun, 0);

            Vector3 dirTolight = new Vector3(0.8f, 0.05f, -0.5f);
            dirTolight.Normalize();

            // The Sun field keeps this second billboard. It sits exactly distanceToSun along the
            // normalized light direction, and its third argument is 5,000,000,000 × 2,000 /
            // 150,000,000 ≈ 66,667.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1,
                distanceToSun * dirTolight,
                5000000000f * ((float)2000 / distanceToSun), 0);

            float distanceToSunComparison;
            // Lighting factor: twice systemWidth divided by a tenth of the sun distance,
            // 15,000,000. A systemWidth of 3,000,000 gives 0.4; any width of 7,500,000 or more
            // gives 1 or more and is clamped to 1 below.
            distanceToSunComparison = systemWidth * 2 / (distanceToSun * 0.1f);
            if (distanceToSunComparison > 1)
            {
                distanceToSunComparison = 1;
            }

            // The light blends from a base of (0.22, 0.21, 0.20) at factor 0 up to (0.745, 0.71,
            // 0.575) at factor 1; a factor of 0.4 gives (0.43, 0.41, 0.35).
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * distanceToSunComparison +
                new Vector3(0.22f, 0.21f, 0.20f);

            // The second light value ranges from 0.1 at factor 0 to 0.2 at factor 1 on each
            // channel.
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * distanceToSunComparison +
                new Vector3(0.1f, 0.1f, 0.1f);

            // Every player whose faction is not "neutral" starts at tech level 1, observers
            // included.
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    game1.level1.players[j].techLevel = 1;
                }
            }


            Random surfaceRandom = new Random(game1.RandomSeed());

            Moon planet0 = new Moon();

            planet0 = new Moon();
            // The moon is type 0 with size 100 and belongs to the owner passed in; it is
            // registered in ActiveObjects, the main objectGrid and celestialBodies.
            planet0.planetType = 0;
            planet0.owner = owner;
            planet0.atmosphereStrength = ((float)0.4);
            planet0.size = 100;

            planet0.Initialize(game1, game1.Content,
                game1.GraphicsDevice, new Vector3(2500000, 0, -500000),
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());

            planet0.objectName = "moon 1";

            game1.ActiveObjects.Add(planet0);

            planet0.currentSystem = this;
            objectGrid.AddID(planet0);
            celestialBodies.Add(planet0);


            // The gas giant is type 2 with size 450, uses a slightly stronger atmosphere than the
            // moon, and goes through the same registration steps.
            Planet planet1 = new Planet();

            planet1.planetType = 2;
            planet1.atmosphereStrength = ((float)0.5);
            planet1.owner = owner;
            planet1.size = 450;
            planet1.Initialize(game1, game1.Content,
                game1.GraphicsDevice, new Vector3(-900000, 0, 400000),
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());

            planet1.objectName = "Gas Giant";

            game1.ActiveObjects.Add(planet1);

            planet1.currentSystem = this;
            objectGrid.AddID(planet1);
            celestialBodies.Add(planet1);

            // Three scrap belts with identical parameters are created through systemGame's level,
            // all at a height of -35,000, clustered in the negative X and Z quarter near region 3.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1f, new Vector3(-1200000, -35000, -1200000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1f, new Vector3(-1100000, -35000, -1100000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1f, new Vector3(-500000, -35000, -1300000), this);

            // Each nested pair of loops places four clusters whose offsets from the start center
            // are ±150,000 on X and on Z. Here the centers are (1,450,000 or 1,750,000, -50,000,
            // -200,000 or 100,000), all with a last argument of 1.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaStartCenter3 = new Vector3(1600000, -50000, -50000);
                    Vector3 nebulaMovement3 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaStartCenter3 + nebulaMovement3, new Vector3(0, 0, 0), new Vector3(200000, 100000, 200000), new Vector2(3000, 3500), 12, 0.5f, 1);
                }
            }
            // Same 2 by 2 pattern, shifted 300,000 further along negative Z, with the last
            // argument set to 0.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaStartCenter3 = new Vector3(1600000, -50000, -350000);
                    Vector3 nebulaMovement3 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaStartCenter3 + nebulaMovement3, new Vector3(0, 0, 0), new Vector3(200000, 100000, 200000), new Vector2(3000, 3500), 12, 0.5f, 0);
                }
            }
            // Same pattern again, centered 950,000 toward negative Z, with the last argument back
            // at 1.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaStartCenter3 = new Vector3(1600000, -50000, -950000);
                    Vector3 nebulaMovement3 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaStartCenter3 + nebulaMovement3, new Vector3(0, 0, 0), new Vector3(200000, 100000, 200000), new Vector2(3000, 3500), 12, 0.5f, 1);
                }
            }
            // The outer loop runs only once, so just two clusters are made; offsets of -50,000 on
            // X and -50,000 or -40,000 on Z put them at (1,550,000, 50,000, 0) and (1,550,000,
            // 50,000, 10,000), with a tall 250,000 Y extent.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaStartCenter3 = new Vector3(1600000, 50000, 50000);
                    Vector3 nebulaMovement3 = new Vector3(10000 * i - 50000, 0, 10000 * j - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaStartCenter3 + nebulaMovement3, new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(2000, 2500), 12, 0.5f, 1);
                }
            }
            // One outer pass gives two positions, (1,450,000, -450,000, -200,000) and (1,450,000,
            // -450,000, 100,000); each gets two large clusters, one with last argument 1 and one
            // with 0.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaStartCenter3 = new Vector3(1600000, -450000, -50000);
                    Vector3 nebulaMovement3 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaStartCenter3 + nebulaMovement3, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 0.5f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaStartCenter3 + nebulaMovement3, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 0.5f, 0);
                }
            }

            // The camera look-at point is set to this starting value before the loop below
            // replaces the vector's coordinates for each fleet.
            Vector3 playerFleetStart = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = playerFleetStart;
            float rad = ((float)Math.PI / 4);

            // Player count used for angle spacing; it drops by one only when the player at index 1
            // is an observer.
            int count = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1)
                {
                    count--;
                }
            }

            // Fleets go to points on a 1,500,000-unit circle, starting at π/4 and stepping
            // 2π/(count - 1). With players [neutral, A, B] and no observer, count is 3 and the
            // step is π, so A starts near (1,060,660, 0, 1,060,660) and B near (-1,060,660, 0,
            // -1,060,660).
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral" &&
                    game1.level1.players[j].factionType != "observer")
                {
                    playerFleetStart.X = (1500000 * (float)Math.Cos(rad));
                    playerFleetStart.Y = 0;
                    playerFleetStart.Z = (1500000 * (float)Math.Sin(rad));
                    // The same point is passed both as the fleet's position and as its second
                    // location argument, along with the current angle.
                    AddRogueFleetUnits(game1.level1.players[j],
                        playerFleetStart, playerFleetStart, rad);
                    // The guard tests the full player count, skipping the angle step when only one
                    // player exists.
                    if ((game1.level1.players.Count - 1) != 0)
                    {
                        rad += ((float)Math.PI * 2 / (count - 1));
                    }
                }
                playerFleetStart += new Vector3(100000, 0, 0);
            }
        }

        /// <summary>
        /// Sets up the outposts map: fog of war off, four square regions around the origin, path
        /// triggers for any listed entrances, sun and lighting, tech levels, three scrap belts and
        /// player fleets. No wormholes, planets or nebulae are created here.
        /// </summary>
        public void InitCampaignBuildUpOutposts1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;
            Vector3 trialPosition = new Vector3(0, 0, 0);
            int width = 750000;
            int height = 750000;
            ObjectQuadTree quadTree = new ObjectQuadTree();
            ObjectGridQuadTree extraObjectGridQuadTree = new ObjectGridQuadTree();
            ObjectGrid newExtraObjectGrid = new ObjectGrid();

            // Four 1,400,000-unit square regions are placed at (±1,000,000, 0, ±1,000,000). Region
            // 0 gets 16 by 16 cells of 87,500 units, and the other three get 8 by 8 cells of
            // 175,000 units.
            trialPosition = new Vector3(-1000000, 0, 1000000);
            width = 1400000;
            height = 1400000;
            quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 0;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectGridQuadTree.SetupTree(game1, 16, 16, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 0;
            newExtraObjectGrid.Initialize(game1, 16, 16, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);

            // Region 1, placed at positive X and Z.
            trialPosition = new Vector3(1000000, 0, 1000000);
            width = 1400000;
            height = 1400000;
            quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 1;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectGridQuadTree.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 1;
            newExtraObjectGrid.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);

            // Region 2, placed at positive X and negative Z.
            trialPosition = new Vector3(1000000, 0, -1000000);
            width = 1400000;
            height = 1400000;
            quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 2;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectGridQuadTree.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 2;
            newExtraObjectGrid.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);

            // Region 3, placed at negative X and Z.
            trialPosition = new Vector3(-1000000, 0, -1000000);
            width = 1400000;
            height = 1400000;
            quadTree = new ObjectQuadTree();
            quadTree.Init(game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectQuadTrees.Add(quadTree);
            extraObjectGridQuadTree = new ObjectGridQuadTree();
            extraObjectGridQuadTree.globalOffset = trialPosition;
            extraObjectGridQuadTree.extraIndex = 3;
            extraObjectGridQuadTree.Init(game1, game1.Content, width / 2, height / 2, trialPosition, null);
            extraObjectGridQuadTree.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(extraObjectGridQuadTree);
            newExtraObjectGrid = new ObjectGrid();
            newExtraObjectGrid.offsetPosition = trialPosition;
            newExtraObjectGrid.OGSystemID = systemID;
            newExtraObjectGrid.extraIndex = 3;
            newExtraObjectGrid.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(newExtraObjectGrid);
            

            // Same path-trigger builder as in the escort map. This method lists no entrances
            // itself, so the loop only acts on whatever entrances the new grids already hold.
            for (int j = 0; j < extraObjectGrids.Count; j++)
            {
                for (int i = 0; i < extraObjectGrids[j].wormholeEntrances.Count; i++)
                {
                    Trigger newTrigger = new Trigger();
                    newTrigger.idString = "path" + j + "_" + i;
                    TriggerResultTowerDefensePath tdResult = new TriggerResultTowerDefensePath();
                    ArrowTD arrow8 = new ArrowTD();
                    arrow8.owner = "enemy";
                    arrow8.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        new Vector3(750000, 0, -700000),
                        new Vector3(0f, -5.497625f, 0f),
                        game1.FindNextNewMarkerIndex());
                    arrow8.size = 25;
                    tdResult.markerID = arrow8.id;

                    game1.ActiveMarkers.Add(arrow8);

                    Vector3 pathOffset = extraObjectGrids[j].wormholeEntrances[i].wormholeExit.position - extraObjectGrids[j].wormholeEntrances[i].position;
                    pathOffset /= 2f;
                    Vector3 wayPoint = pathOffset + extraObjectGrids[j].wormholeEntrances[i].position;
                    tdResult.initialPath.Add(new Ray(extraObjectGrids[j].wormholeEntrances[i].position, wayPoint));
                    Vector3 preWayPoint = extraObjectGrids[j].wormholeEntrances[i].wormholeExit.position;
                    pathOffset.Normalize();
                    pathOffset *= 50000f;
                    preWayPoint -= pathOffset;
                    tdResult.initialPath.Add(new Ray(wayPoint, preWayPoint));
                    tdResult.initialPath.Add(new Ray(preWayPoint, extraObjectGrids[j].wormholeEntrances[i].wormholeExit.position - pathOffset));
                    newTrigger.results.Add(tdResult);

                    game1.level1.triggers.Add(newTrigger);
                }
            }

            // Sun and lighting follow the escort map exactly, so the Sun billboard ends up the
            // same and systemLight depends only on systemWidth.
            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1,
                distanceToSun * new Vector3(0.8f, 0.05f, -0.5f),
                5000000000f / distanceToSun, 0);

            Vector3 dirTolight = new Vector3(0.8f, 0.05f, -0.5f);
            dirTolight.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1,
                distanceToSun * dirTolight,
                5000000000f * ((float)2000 / distanceToSun), 0);

            float distanceToSunComparison;
            distanceToSunComparison = systemWidth * 2 / (distanceToSun * 0.1f);
            if (distanceToSunComparison > 1)
            {
                distanceToSunComparison = 1;
            }

            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * distanceToSunComparison +
                new Vector3(0.22f, 0.21f, 0.20f);

            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * distanceToSunComparison +
                new Vector3(0.1f, 0.1f, 0.1f);

            // As in the escort map, every non-neutral player, observers included, starts at tech
            // level 1.
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    game1.level1.players[j].techLevel = 1;
                }
            }

            Random surfaceRandom = new Random(game1.RandomSeed());

            Moon planet0 = new Moon();

            // Three belts in a row along X at 900,000, 975,000 and 1,050,000, all at Z = -900,000
            // inside region 2's area; the first uses a third argument of 0.005, half that of the
            // other two.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1f, new Vector3(900000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1f, new Vector3(975000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1f, new Vector3(1050000, -35000, -900000), this);

            // Fleet placement repeats the escort map: a 1,500,000-unit circle starting at π/4,
            // with the step depending on the player count and on whether index 1 is an observer.
            Vector3 playerFleetStart = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = playerFleetStart;
            float rad = ((float)Math.PI / 4);

            int count = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1)
                {
                    count--;
                }
            }

            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral" &&
                    game1.level1.players[j].factionType != "observer")
                {
                    playerFleetStart.X = (1500000 * (float)Math.Cos(rad));
                    playerFleetStart.Y = 0;
                    playerFleetStart.Z = (1500000 * (float)Math.Sin(rad));
                    AddRogueFleetUnits(game1.level1.players[j], playerFleetStart, playerFleetStart, rad);
                    if ((game1.level1.players.Count - 1) != 0)
                    {
                        rad += ((float)Math.PI * 2 / (count - 1));
                    }
                }
                playerFleetStart += new Vector3(100000, 0, 0);
            }
        }
    }
}
