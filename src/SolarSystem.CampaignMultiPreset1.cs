/*
 * Builds a four-region multiplayer layout inside the current solar system. For each region it
 * creates a quadtree, a grid quadtree and an object grid. It then links eight wormhole pairs,
 * files each entrance under one region grid, and turns every filed entrance into a tower-defence
 * path trigger with its own marker. After that it places the sun, derives the system lighting,
 * sets tech levels, and adds moons, scrap and asteroid belts and two scrap spawners, then spreads
 * the active players round a circle to spawn their units. Each placed object follows one order:
 * Initialize with a fresh index, add to game1.ActiveObjects, set currentSystem, then
 * objectGrid.AddID.
 */
using System;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// The owner argument is given only to the four moons. Wormholes and spawners are fixed as
        /// neutral and path markers as enemy. The method only appends to the extra-region lists,
        /// ActiveObjects, ActiveMarkers and level1.triggers, so a second call would add a second
        /// full set.
        /// </summary>
        public void InitCampaignMultiPreset1(Game1 game1, string owner)
        {
            Vector3 position;
            int width;
            int height;
            
            // The first region is centred on (1,000,000, 0, 1,000,000) and is 1,500,000 units
            // square. The second region mirrors it through the origin with the same size.
            position = new Vector3(1000000, 0, 1000000);
            width = 1500000;
            height = 1500000;

            ObjectQuadTree currentQuadTree = new ObjectQuadTree();
            // Init takes half extents: width / 2 here is 750,000, and integer division is exact
            // for these even widths.
            currentQuadTree.Init(game1.Content, (int)(width / 2), (int)(height / 2), position, null);
            // The three collections are appended in the same order for every region, so index n in
            // extraObjectQuadTrees, extraObjectGridQuadTrees and extraObjectGrids belongs to the
            // same region.
            extraObjectQuadTrees.Add(currentQuadTree);

            ObjectGridQuadTree currentGridQuadTree = new ObjectGridQuadTree();
            // globalOffset and extraIndex are assigned before Init and SetupTree run. extraIndex 0
            // pairs this tree with the object grid given the same index just below.
            currentGridQuadTree.globalOffset = position;
            currentGridQuadTree.extraIndex = 0;
            currentGridQuadTree.Init(game1, game1.Content, (int)(width / 2), (int)(height / 2), position, null);
            // SetupTree and the matching ObjectGrid.Initialize get the same 16 by 16 cell counts
            // and the full width and height, so tree and grid divide the region alike; 1,500,000 /
            // 16 gives cells of 93,750 units.
            currentGridQuadTree.SetupTree(game1, 16, 16, width, height);
            extraObjectGridQuadTrees.Add(currentGridQuadTree);

            ObjectGrid currentGrid = new ObjectGrid();
            currentGrid.offsetPosition = position;
            // The grid records this system's systemID alongside its offset and region index.
            currentGrid.OGSystemID = systemID;
            currentGrid.extraIndex = 0;
            currentGrid.Initialize(game1, 16, 16, width, height);
            extraObjectGrids.Add(currentGrid);

            position = new Vector3(-1000000, 0, -1000000);
            width = 1500000;
            height = 1500000;

            currentQuadTree = new ObjectQuadTree();
            currentQuadTree.Init(game1.Content, (int)(width / 2), (int)(height / 2), position, null);
            extraObjectQuadTrees.Add(currentQuadTree);

            currentGridQuadTree = new ObjectGridQuadTree();
            currentGridQuadTree.globalOffset = position;
            currentGridQuadTree.extraIndex = 1;
            currentGridQuadTree.Init(game1, game1.Content, (int)(width / 2), (int)(height / 2), position, null);
            currentGridQuadTree.SetupTree(game1, 16, 16, width, height);
            extraObjectGridQuadTrees.Add(currentGridQuadTree);

            currentGrid = new ObjectGrid();
            currentGrid.offsetPosition = position;
            currentGrid.OGSystemID = systemID;
            currentGrid.extraIndex = 1;
            currentGrid.Initialize(game1, 16, 16, width, height);
            extraObjectGrids.Add(currentGrid);

            // The third and fourth regions sit on the other diagonal, at 1,000,000 units square
            // with 8 by 8 cells, so each cell spans 125,000 units.
            position = new Vector3(-1000000, 0, 1000000);
            width = 1000000;
            height = 1000000;

            currentQuadTree = new ObjectQuadTree();
            currentQuadTree.Init(game1.Content, (int)(width / 2), (int)(height / 2), position, null);
            extraObjectQuadTrees.Add(currentQuadTree);

            currentGridQuadTree = new ObjectGridQuadTree();
            currentGridQuadTree.globalOffset = position;
            currentGridQuadTree.extraIndex = 2;
            currentGridQuadTree.Init(game1, game1.Content, (int)(width / 2), (int)(height / 2), position, null);
            currentGridQuadTree.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(currentGridQuadTree);

            currentGrid = new ObjectGrid();
            currentGrid.offsetPosition = position;
            currentGrid.OGSystemID = systemID;
            currentGrid.extraIndex = 2;
            currentGrid.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(currentGrid);

            position = new Vector3(1000000, 0, -1000000);
            width = 1000000;
            height = 1000000;

            currentQuadTree = new ObjectQuadTree();
            currentQuadTree.Init(game1.Content, (int)(width / 2), (int)(height / 2), position, null);
            extraObjectQuadTrees.Add(currentQuadTree);

            currentGridQuadTree = new ObjectGridQuadTree();
            currentGridQuadTree.globalOffset = position;
            currentGridQuadTree.extraIndex = 3;
            currentGridQuadTree.Init(game1, game1.Content, (int)(width / 2), (int)(height / 2), position, null);
            currentGridQuadTree.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(currentGridQuadTree);

            currentGrid = new ObjectGrid();
            currentGrid.offsetPosition = position;
            currentGrid.OGSystemID = systemID;
            currentGrid.extraIndex = 3;
            currentGrid.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(currentGrid);



            Vector3 wormholeEntrancePos;

            Vector3 wormholeExitPos;


            
            // Every wormhole pair is built the same way: the exit is created and registered first,
            // then an entrance whose wormholeExit refers to it. Only the entrance is filed into a
            // region grid. All exits are permanent, neutral and always drawn, and have hasExitBeam
            // turned off.
            wormholeExitPos = new Vector3(800000, 0, -600000);
            WormholeExit currentExit = new WormholeExit();
            currentExit.wormholePermanent = true;
            currentExit.owner = "neutral";
            currentExit.alwaysDraws = true;
            currentExit.hasExitBeam = false;
            currentExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitPos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            // Exits are registered in game1.ActiveObjects and this system's main objectGrid only;
            // no region grid's wormholeEntrances list ever holds an exit.
            game1.ActiveObjects.Add(currentExit);
            currentExit.currentSystem = this;
            objectGrid.AddID(currentExit);

            wormholeEntrancePos = new Vector3(800000, 0, 350000);
            WormholeEntrance currentEntrance = new WormholeEntrance();
            currentEntrance.wormholePermanent = true;
            currentEntrance.owner = "neutral";
            currentEntrance.alwaysDraws = true;
            currentEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntrancePos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            // The link must exist before the path loop below, which reads wormholeExit.position.
            // Pair 0 enters at (800000,0,350000) and leaves at (800000,0,-600000), a jump of
            // 950,000 along negative Z.
            currentEntrance.wormholeExit = currentExit;
            game1.ActiveObjects.Add(currentEntrance);
            currentEntrance.currentSystem = this;
            objectGrid.AddID(currentEntrance);
            // The literal indices follow the extraIndex values given above. Pairs 0 and 6 go to
            // grid 0, pairs 2 and 4 to grid 1, pairs 5 and 7 to grid 2, and pairs 1 and 3 to grid
            // 3, so each region lists two entrances.
            extraObjectGrids[0].wormholeEntrances.Add(currentEntrance);


            wormholeExitPos = new Vector3(1300000, 0, 350000);
            WormholeExit currentExit1 = new WormholeExit();
            currentExit1.wormholePermanent = true;
            currentExit1.owner = "neutral";
            currentExit1.alwaysDraws = true;
            currentExit1.hasExitBeam = false;
            currentExit1.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitPos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(currentExit1);
            currentExit1.currentSystem = this;
            objectGrid.AddID(currentExit1);

            // Pair 1 runs the opposite way to pair 0, one lane further out at X 1,300,000: it
            // enters at Z -600,000 and exits at Z 350,000.
            wormholeEntrancePos = new Vector3(1300000, 0, -600000);
            WormholeEntrance currentEntrance1 = new WormholeEntrance();
            currentEntrance1.wormholePermanent = true;
            currentEntrance1.owner = "neutral";
            currentEntrance1.alwaysDraws = true;
            currentEntrance1.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntrancePos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            currentEntrance1.wormholeExit = currentExit1;
            game1.ActiveObjects.Add(currentEntrance1);
            currentEntrance1.currentSystem = this;
            objectGrid.AddID(currentEntrance1);
            extraObjectGrids[3].wormholeEntrances.Add(currentEntrance1);

            wormholeExitPos = new Vector3(600000, 0, -800000);
            WormholeExit currentExit2 = new WormholeExit();
            currentExit2.wormholePermanent = true;
            currentExit2.owner = "neutral";
            currentExit2.alwaysDraws = true;
            currentExit2.hasExitBeam = false;
            currentExit2.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitPos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(currentExit2);
            currentExit2.currentSystem = this;
            objectGrid.AddID(currentExit2);

            // Pairs 2 and 3 jump along X instead of Z, at Z -800,000 and Z -1,300,000, and again
            // run in opposite directions.
            wormholeEntrancePos = new Vector3(-350000, 0, -800000);
            WormholeEntrance currentEntrance2 = new WormholeEntrance();
            currentEntrance2.wormholePermanent = true;
            currentEntrance2.owner = "neutral";
            currentEntrance2.alwaysDraws = true;
            currentEntrance2.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntrancePos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            currentEntrance2.wormholeExit = currentExit2;
            game1.ActiveObjects.Add(currentEntrance2);
            currentEntrance2.currentSystem = this;
            objectGrid.AddID(currentEntrance2);
            extraObjectGrids[1].wormholeEntrances.Add(currentEntrance2);


            wormholeExitPos = new Vector3(-350000, 0, -1300000);
            WormholeExit currentExit3 = new WormholeExit();
            currentExit3.wormholePermanent = true;
            currentExit3.owner = "neutral";
            currentExit3.alwaysDraws = true;
            currentExit3.hasExitBeam = false;
            currentExit3.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitPos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(currentExit3);
            currentExit3.currentSystem = this;
            objectGrid.AddID(currentExit3);

            wormholeEntrancePos = new Vector3(600000, 0, -1300000);
            WormholeEntrance currentEntrance3 = new WormholeEntrance();
            currentEntrance3.wormholePermanent = true;
            currentEntrance3.owner = "neutral";
            currentEntrance3.alwaysDraws = true;
            currentEntrance3.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntrancePos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            currentEntrance3.wormholeExit = currentExit3;
            game1.ActiveObjects.Add(currentEntrance3);
            currentEntrance3.currentSystem = this;
            objectGrid.AddID(currentEntrance3);
            extraObjectGrids[3].wormholeEntrances.Add(currentEntrance3);

            // Pairs 4 to 7 mirror pairs 0 to 3 through the origin. For example, pair 4 enters at
            // (-800000,0,-350000) and exits at (-800000,0,600000), the negation of pair 0's
            // points.
            wormholeExitPos = new Vector3(-800000, 0, 600000);
            WormholeExit currentExit4 = new WormholeExit();
            currentExit4.wormholePermanent = true;
            currentExit4.owner = "neutral";
            currentExit4.alwaysDraws = true;
            currentExit4.hasExitBeam = false;
            currentExit4.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitPos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(currentExit4);
            currentExit4.currentSystem = this;
            objectGrid.AddID(currentExit4);

            wormholeEntrancePos = new Vector3(-800000, 0, -350000);
            WormholeEntrance currentEntrance4 = new WormholeEntrance();
            currentEntrance4.wormholePermanent = true;
            currentEntrance4.owner = "neutral";
            currentEntrance4.alwaysDraws = true;
            currentEntrance4.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntrancePos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            currentEntrance4.wormholeExit = currentExit4;
            game1.ActiveObjects.Add(currentEntrance4);
            currentEntrance4.currentSystem = this;
            objectGrid.AddID(currentEntrance4);
            extraObjectGrids[1].wormholeEntrances.Add(currentEntrance4);

            wormholeExitPos = new Vector3(-1300000, 0, -350000);
            WormholeExit currentExit5 = new WormholeExit();
            currentExit5.wormholePermanent = true;
            currentExit5.owner = "neutral";
            currentExit5.alwaysDraws = true;
            currentExit5.hasExitBeam = false;
            currentExit5.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitPos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(currentExit5);
            currentExit5.currentSystem = this;
            objectGrid.AddID(currentExit5);

            wormholeEntrancePos = new Vector3(-1300000, 0, 600000);
            WormholeEntrance currentEntrance5 = new WormholeEntrance();
            currentEntrance5.wormholePermanent = true;
            currentEntrance5.owner = "neutral";
            currentEntrance5.alwaysDraws = true;
            currentEntrance5.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntrancePos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            currentEntrance5.wormholeExit = currentExit5;
            game1.ActiveObjects.Add(currentEntrance5);
            currentEntrance5.currentSystem = this;
            objectGrid.AddID(currentEntrance5);
            extraObjectGrids[2].wormholeEntrances.Add(currentEntrance5);

            wormholeExitPos = new Vector3(-600000, 0, 800000);
            WormholeExit currentExit6 = new WormholeExit();
            currentExit6.wormholePermanent = true;
            currentExit6.owner = "neutral";
            currentExit6.alwaysDraws = true;
            currentExit6.hasExitBeam = false;
            currentExit6.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitPos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(currentExit6);
            currentExit6.currentSystem = this;
            objectGrid.AddID(currentExit6);

            wormholeEntrancePos = new Vector3(350000, 0, 800000);
            WormholeEntrance currentEntrance6 = new WormholeEntrance();
            currentEntrance6.wormholePermanent = true;
            currentEntrance6.owner = "neutral";
            currentEntrance6.alwaysDraws = true;
            currentEntrance6.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntrancePos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            currentEntrance6.wormholeExit = currentExit6;
            game1.ActiveObjects.Add(currentEntrance6);
            currentEntrance6.currentSystem = this;
            objectGrid.AddID(currentEntrance6);
            extraObjectGrids[0].wormholeEntrances.Add(currentEntrance6);

            wormholeExitPos = new Vector3(350000, 0, 1300000);
            WormholeExit currentExit7 = new WormholeExit();
            currentExit7.wormholePermanent = true;
            currentExit7.owner = "neutral";
            currentExit7.alwaysDraws = true;
            currentExit7.hasExitBeam = false;
            currentExit7.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitPos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(currentExit7);
            currentExit7.currentSystem = this;
            objectGrid.AddID(currentExit7);

            wormholeEntrancePos = new Vector3(-600000, 0, 1300000);
            WormholeEntrance currentEntrance7 = new WormholeEntrance();
            currentEntrance7.wormholePermanent = true;
            currentEntrance7.owner = "neutral";
            currentEntrance7.alwaysDraws = true;
            currentEntrance7.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntrancePos,
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            currentEntrance7.wormholeExit = currentExit7;
            game1.ActiveObjects.Add(currentEntrance7);
            currentEntrance7.currentSystem = this;
            objectGrid.AddID(currentEntrance7);
            extraObjectGrids[2].wormholeEntrances.Add(currentEntrance7);

            // Creates one trigger for each entrance filed in any extra grid. Grids without
            // entrances contribute nothing, so the eight entrances filed above yield eight
            // triggers.
            for (int k = 0; k < extraObjectGrids.Count; k++)
            {
                for (int i = 0; i < extraObjectGrids[k].wormholeEntrances.Count; i++)
                {
                    Trigger currentTrigger;
                    TriggerResultTowerDefensePath currentResult;

                    currentTrigger = new Trigger();
                    // The ID joins the grid index with the entrance's position in that grid's
                    // list. For example, path3_1 is the second entrance filed under grid 3, the
                    // one at (600000,0,-1300000).
                    currentTrigger.idString = "path" + k.ToString() + "_"+ i.ToString();

                    currentResult = new TriggerResultTowerDefensePath();

                    // Each path gets its own marker, indexed through FindNextNewMarkerIndex rather
                    // than the object index counter. All markers share one position, rotation and
                    // size.
                    ArrowTD currentMarker = new ArrowTD();
                    currentMarker.owner = "enemy";
                    currentMarker.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        new Vector3(750000, 0, -700000), new Vector3(0f, -5.497625f, 0f),
                        game1.FindNextNewMarkerIndex());
                    currentMarker.size = 25f;
                    // The result refers to its marker only by id; the marker object itself is kept
                    // in game1.ActiveMarkers.
                    currentResult.markerID = currentMarker.id;

                    game1.ActiveMarkers.Add(currentMarker);

                    Vector3 pathMovementVector;
                    Vector3 pathMidVector;
                    Vector3 pathEndVector;

                    // The offset from entrance to exit is halved to find the midpoint. For pair 0,
                    // (0,0,-950000) halves to (0,0,-475000), which puts the midpoint at
                    // (800000,0,-125000).
                    pathMovementVector = extraObjectGrids[k].wormholeEntrances[i].wormholeExit.position - extraObjectGrids[k].wormholeEntrances[i].position;
                    pathMovementVector /= 2f;
                    pathMidVector = pathMovementVector + extraObjectGrids[k].wormholeEntrances[i].position;

                    // The second Ray argument passed here is a point, so each segment's Direction
                    // field holds its end position rather than a unit direction.
                    currentResult.initialPath.Add(new Ray(extraObjectGrids[k].wormholeEntrances[i].position, pathMidVector));

                    pathEndVector = extraObjectGrids[k].wormholeEntrances[i].wormholeExit.position;

                    // Normalizing happens only after the half offset has been used for the
                    // midpoint, and it relies on entrance and exit being distinct, since a zero
                    // offset would give NaN components. For pair 0 the scaled vector is
                    // (0,0,-50000), which pulls the end point back to (800000,0,-550000), 50,000
                    // short of the exit.
                    pathMovementVector.Normalize();
                    pathMovementVector *= 50000f;
                    pathEndVector -= pathMovementVector;

                    currentResult.initialPath.Add(new Ray(pathMidVector, pathEndVector));
                    currentResult.initialPath.Add(new Ray(pathEndVector, extraObjectGrids[k].wormholeEntrances[i].wormholeExit.position-pathMovementVector));
                    currentTrigger.results.Add(currentResult);

                    // Triggers go into game1.level1.triggers in grid order, then entrance order
                    // within each grid.
                    game1.level1.triggers.Add(currentTrigger);
                }
            }


            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000f / distanceToSun, 0);

            // The normalized direction puts the sun at exactly distanceToSun from the origin. Its
            // size argument works out to 5,000,000,000 × 2000 / 150,000,000 ≈ 66,667.
            Vector3 lightDirection = new Vector3(0.8f, 0.05f, -0.5f);
            lightDirection.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * lightDirection, 5000000000f * (2000f / distanceToSun), 0);
            

            float divisor;

            // The divisor compares twice systemWidth with a tenth of the sun distance (15,000,000)
            // and is capped at 1. A systemWidth of 3,000,000 gives 0.4, so systemLight becomes
            // (0.43, 0.41, 0.35) and systemLightA 0.14 per channel. At the cap they reach (0.745,
            // 0.71, 0.575) and 0.2.
            divisor = (systemWidth*2) / (distanceToSun * 0.1f);
            if (divisor > 1f)
            {
                divisor = 1f;
            }

            systemLight = new Vector3(0.525f,0.5f,0.375f)*divisor + new Vector3(0.22f,0.21f,0.2f);
            systemLightA = new Vector3(0.1f,0.1f,0.1f)*divisor + new Vector3(0.1f, 0.1f, 0.1f);

            // Only factionName is tested, so observers with a non-neutral name also get tech level
            // 1.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random random = new Random(game1.RandomSeed());

            Moon currentMoon = new Moon();

            currentMoon = new Moon();
            
            // The moons all belong to the owner argument. Moons 1 and 2 sit at the centres of the
            // third and fourth regions, and moons 3 and 4 at (1400000,0,900000) and its mirror.
            // Besides ActiveObjects and objectGrid, each is also listed in celestialBodies.
            currentMoon.planetType = 0;
            currentMoon.owner = owner;
            currentMoon.atmosphereStrength = 0.01f;
            currentMoon.size = 40;
            currentMoon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-1000000, 0f, 1000000), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());

            currentMoon.objectName = "moon 1";
            game1.ActiveObjects.Add(currentMoon);
            currentMoon.currentSystem = this;
            objectGrid.AddID(currentMoon);
            celestialBodies.Add(currentMoon);

            currentMoon = new Moon();
            
            currentMoon.planetType = 0;
            currentMoon.owner = owner;
            currentMoon.atmosphereStrength = 0.01f;
            currentMoon.size = 40;
            currentMoon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(1000000, 0f, -1000000), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());

            currentMoon.objectName = "moon 2";
            game1.ActiveObjects.Add(currentMoon);
            currentMoon.currentSystem = this;
            objectGrid.AddID(currentMoon);
            celestialBodies.Add(currentMoon);

            currentMoon = new Moon();

            currentMoon.planetType = 0;
            currentMoon.owner = owner;
            currentMoon.atmosphereStrength = 0.01f;
            // Moons 3 and 4 are created with size 50, against 40 for the first two.
            currentMoon.size = 50;
            currentMoon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(1400000, 0f, 900000), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());

            currentMoon.objectName = "moon 3";
            game1.ActiveObjects.Add(currentMoon);
            currentMoon.currentSystem = this;
            objectGrid.AddID(currentMoon);
            celestialBodies.Add(currentMoon);

            currentMoon = new Moon();

            currentMoon.planetType = 0;
            currentMoon.owner = owner;
            currentMoon.atmosphereStrength = 0.01f;
            currentMoon.size = 50;
            currentMoon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-1400000, 0f, -900000), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());

            currentMoon.objectName = "moon 4";
            game1.ActiveObjects.Add(currentMoon);
            currentMoon.currentSystem = this;
            objectGrid.AddID(currentMoon);
            celestialBodies.Add(currentMoon);

            // The scrap belts come in pairs mirrored through the origin, at X ±800,000, ±875,000
            // and ±950,000 with Z ±900,000, all 35,000 below the plane. The third argument doubles
            // across the three pairs, from 0.005 to 0.01 to 0.02.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1f, new Vector3(800000, -35000f, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1f, new Vector3(-800000, -35000f, -900000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(875000, -35000f, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(-875000, -35000f, -900000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1f, new Vector3(950000, -35000f, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1f, new Vector3(-950000, -35000f, -900000), this);
            // This loop runs exactly once. It puts a spawner at (875000,-35000,900000), the centre
            // of the middle scrap belt of that group.
            for (int i = 0; i < 1; i++)
            {
                ScrapSpawner scrapSpawner;
                scrapSpawner = new ScrapSpawner();
                scrapSpawner.owner = "neutral";
                scrapSpawner.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(875000,
                    -35000f, 900000), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                // Both spawners share these settings: a 200,000 scan range, a 500,000 value
                // threshold, timers of 10 on scan and spawn, and 3 scrap per spawn.
                scrapSpawner.scrapScanRange = 200000f;
                scrapSpawner.scrapValueThreshold = 500000;
                scrapSpawner.scrapScanTimerMax = 10f;
                scrapSpawner.scrapSpawnTimerMax = 10f;
                scrapSpawner.numScrapToSpawn = 3;

                game1.ActiveObjects.Add(scrapSpawner);
                scrapSpawner.currentSystem = this;
                objectGrid.AddID(scrapSpawner);
            }
            // The second spawner mirrors the first through the origin, at the centre of the
            // opposite middle scrap belt.
            for (int i = 0; i < 1; i++)
            {
                ScrapSpawner scrapSpawner;
                scrapSpawner = new ScrapSpawner();
                scrapSpawner.owner = "neutral";
                scrapSpawner.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-875000,
                    -35000f, -900000), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                scrapSpawner.scrapScanRange = 200000f;
                scrapSpawner.scrapValueThreshold = 500000;
                scrapSpawner.scrapScanTimerMax = 10f;
                scrapSpawner.scrapSpawnTimerMax = 10f;
                scrapSpawner.numScrapToSpawn = 3;

                game1.ActiveObjects.Add(scrapSpawner);
                scrapSpawner.currentSystem = this;
                objectGrid.AddID(scrapSpawner);
            }

            // These centres lie near the fourth and third regions, respectively. The pair of calls
            // appears twice with identical arguments, so CreateScrapBelt runs twice for each
            // centre.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(1100000, -35000f, -1200000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(-1100000, -35000f, 1200000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(1100000, -35000f, -1200000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(-1100000, -35000f, 1200000), this);

            // Each smaller region's centre, which is also where moons 2 and 1 stand, gets two
            // asteroid belts. Both use 150,000 as the first argument; one uses 50,000 and 0.005
            // with a final 1, the other 25,000 and 0.0025 with a final 2.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(150000f, 50000, 0.005f, new Vector3(1000000, 0, -1000000), 1f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(150000f, 25000, 0.0025f, new Vector3(1000000, 0, -1000000), 2f, this);

            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(150000f, 50000, 0.005f, new Vector3(-1000000, 0, 1000000), 1f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(150000f, 25000, 0.0025f, new Vector3(-1000000, 0, 1000000), 2f, this);

            Vector3 spawnLocation;
            // This is the camera target if no player has factionName player; the spawn loop
            // overwrites it for such a player.
            spawnLocation = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = spawnLocation;

            float currentRadian;
            currentRadian = MathHelper.Pi / 4f;

            // activePlayerCount drops by one only when the player at index 1 is an observer; an
            // observer at any other index is still counted.
            int activePlayerCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    activePlayerCount--;
                }
            }

            // Places each non-neutral, non-observer player on a circle of radius 1,500,000,
            // starting at π/4 and stepping by 2π / (activePlayerCount - 1). With three players and
            // no observers the step is π, so the first placed player lands near
            // (1060660,0,1060660) and the next near (-1060660,0,-1060660), close to the two large
            // regions' centres.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    spawnLocation.X = 1500000f * (float)Math.Cos(currentRadian);
                    spawnLocation.Y = 0f;
                    spawnLocation.Z = 1500000f * (float)Math.Sin(currentRadian);

                    // Every placed faction gets AddRogueFleetUnits, with the same point passed as
                    // both location arguments; only the player faction also gets AddStartingUnits.
                    AddRogueFleetUnits(game1.level1.players[i], spawnLocation, spawnLocation, currentRadian);
                    
                    if (game1.level1.players[i].factionName == "player")
                    {
                        AddStartingUnits(game1.level1.players[i], spawnLocation, currentRadian);
                    }

                    // The guard tests the total number of players, not activePlayerCount, so with
                    // a single player in the list the angle is never advanced.
                    if (game1.level1.players.Count-1 != 0)
                    {
                        currentRadian += MathHelper.TwoPi / ((float)activePlayerCount-1f);
                    }

                    if (game1.level1.players[i].factionName == "player")
                    {
                        // If more than one player has factionName player, the last one placed sets
                        // the camera target.
                        systemGame.lookAtPoint = spawnLocation;
                    }
                }
                spawnLocation += new Vector3(100000f,0f,0f);
            }
        }
    }
}
