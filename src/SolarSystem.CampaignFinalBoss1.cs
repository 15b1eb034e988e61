/*
 * Builds the final-boss skirmish map inside this solar system: extra grid regions, linked wormhole
 * pairs with tower-defense path triggers, then scenery, lighting and each player's starting fleet.
 * The order of steps matters. The four extra regions must exist before the wormhole code indexes
 * extraObjectGrids[0] to [3]. Every exit must exist before the entrance that links to it. All
 * wormholes must be registered before the trigger loop reads their positions. Objects go into the
 * shared game1.ActiveObjects list and this system's objectGrid, and triggers go into
 * game1.level1.triggers.
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        public void InitCampaignSkirmishFinalBoss1(Game1 game1, string owner)
        {
            Vector3 gridPosition = new Vector3(1000000f, 0f, 1350000f);
            int gridWidth = 1250000;
            int gridDepth = 1000000;
            ObjectQuadTree objectQuadTree = new ObjectQuadTree();
            ObjectGridQuadTree gridQuadTree = new ObjectGridQuadTree();
            ObjectGrid extraGrid = new ObjectGrid();
            // These values define the first extra region: 3,500,000 wide and 1,000,000 deep,
            // offset to z = -1,500,000. The same three values feed its quad tree, grid quad tree
            // and object grid.
            gridPosition = new Vector3(0f, 0f, -1500000f);
            gridWidth = 3500000;
            gridDepth = 1000000;
            objectQuadTree = new ObjectQuadTree();
            // The quad tree gets half the width and depth (1,750,000 and 500,000), while SetupTree
            // and Initialize below take the full sizes.
            objectQuadTree.Init(game1.Content, gridWidth / 2, gridDepth / 2, gridPosition, null);
            this.extraObjectQuadTrees.Add(objectQuadTree);
            gridQuadTree = new ObjectGridQuadTree();
            gridQuadTree.globalOffset = gridPosition;
            // extraIndex runs 0 to 3 in the same order the regions are appended. The later
            // extraObjectGrids[0] to [3] lookups assume these four are the first entries in that
            // list.
            gridQuadTree.extraIndex = 0;
            gridQuadTree.Init(game1, game1.Content, gridWidth / 2, gridDepth / 2, gridPosition, null);
            // SetupTree and ObjectGrid.Initialize are passed the same 16 and 8 counts and the same
            // sizes, so the two structures for a region match. Regions 2 and 3 use 8 and 8.
            gridQuadTree.SetupTree(game1, 16, 8, gridWidth, gridDepth);
            this.extraObjectGridQuadTrees.Add(gridQuadTree);
            extraGrid = new ObjectGrid();
            extraGrid.offsetPosition = gridPosition;
            extraGrid.OGSystemID = this.systemID;
            extraGrid.extraIndex = 0;
            extraGrid.Initialize(game1, 16, 8, gridWidth, gridDepth);
            this.extraObjectGrids.Add(extraGrid);
            // The second region has the same 3,500,000 by 1,000,000 size as the first but sits at
            // the origin.
            gridPosition = new Vector3(0f, 0f, 0f);
            gridWidth = 3500000;
            gridDepth = 1000000;
            objectQuadTree = new ObjectQuadTree();
            objectQuadTree.Init(game1.Content, gridWidth / 2, gridDepth / 2, gridPosition, null);
            this.extraObjectQuadTrees.Add(objectQuadTree);
            gridQuadTree = new ObjectGridQuadTree();
            gridQuadTree.globalOffset = gridPosition;
            gridQuadTree.extraIndex = 1;
            gridQuadTree.Init(game1, game1.Content, gridWidth / 2, gridDepth / 2, gridPosition, null);
            gridQuadTree.SetupTree(game1, 16, 8, gridWidth, gridDepth);
            this.extraObjectGridQuadTrees.Add(gridQuadTree);
            extraGrid = new ObjectGrid();
            extraGrid.offsetPosition = gridPosition;
            extraGrid.OGSystemID = this.systemID;
            extraGrid.extraIndex = 1;
            extraGrid.Initialize(game1, 16, 8, gridWidth, gridDepth);
            this.extraObjectGrids.Add(extraGrid);
            // Regions 2 and 3 are mirror images across x = 0: each is 1,500,000 by 1,250,000 at z
            // = 1,450,000, at x = -1,250,000 and x = +1,250,000.
            gridPosition = new Vector3(-1250000f, 0f, 1450000f);
            gridWidth = 1500000;
            gridDepth = 1250000;
            objectQuadTree = new ObjectQuadTree();
            objectQuadTree.Init(game1.Content, gridWidth / 2, gridDepth / 2, gridPosition, null);
            this.extraObjectQuadTrees.Add(objectQuadTree);
            gridQuadTree = new ObjectGridQuadTree();
            gridQuadTree.globalOffset = gridPosition;
            gridQuadTree.extraIndex = 2;
            gridQuadTree.Init(game1, game1.Content, gridWidth / 2, gridDepth / 2, gridPosition, null);
            gridQuadTree.SetupTree(game1, 8, 8, gridWidth, gridDepth);
            this.extraObjectGridQuadTrees.Add(gridQuadTree);
            extraGrid = new ObjectGrid();
            extraGrid.offsetPosition = gridPosition;
            extraGrid.OGSystemID = this.systemID;
            extraGrid.extraIndex = 2;
            extraGrid.Initialize(game1, 8, 8, gridWidth, gridDepth);
            this.extraObjectGrids.Add(extraGrid);
            gridPosition = new Vector3(1250000f, 0f, 1450000f);
            gridWidth = 1500000;
            gridDepth = 1250000;
            objectQuadTree = new ObjectQuadTree();
            objectQuadTree.Init(game1.Content, gridWidth / 2, gridDepth / 2, gridPosition, null);
            this.extraObjectQuadTrees.Add(objectQuadTree);
            gridQuadTree = new ObjectGridQuadTree();
            gridQuadTree.globalOffset = gridPosition;
            gridQuadTree.extraIndex = 3;
            gridQuadTree.Init(game1, game1.Content, gridWidth / 2, gridDepth / 2, gridPosition, null);
            gridQuadTree.SetupTree(game1, 8, 8, gridWidth, gridDepth);
            this.extraObjectGridQuadTrees.Add(gridQuadTree);
            extraGrid = new ObjectGrid();
            extraGrid.offsetPosition = gridPosition;
            extraGrid.OGSystemID = this.systemID;
            extraGrid.extraIndex = 3;
            extraGrid.Initialize(game1, 8, 8, gridWidth, gridDepth);
            this.extraObjectGrids.Add(extraGrid);
            // Each wormhole pair is built exit first, then entrance, because the entrance's
            // wormholeExit field must point at an already-created exit. Both ends are permanent,
            // neutral, always drawn and registered in ActiveObjects and objectGrid.
            Vector3 position2 = new Vector3(1550000f, 0f, -400000f);
            WormholeExit wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            // Only the exits set hasExitBeam to false; the entrances leave it at whatever
            // WormholeEntrance defaults to.
            wormholeExit.hasExitBeam = false;
            // Each wormhole takes a fresh id from FindNextNewIndex at initialization, so ids
            // follow creation order.
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)wormholeExit);
            wormholeExit.currentSystem = this;
            this.objectGrid.AddID(wormholeExit);
            Vector3 position3 = new Vector3(1550000f, 0f, -1100000f);
            WormholeEntrance wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, position3, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add((GameObject)wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            // This entrance at (1,550,000, -1,100,000) leads to the exit 700,000 further along +z.
            // It is the only entrance listed in region 0, so it yields the single trigger
            // "path0_0".
            this.extraObjectGrids[0].wormholeEntrances.Add(wormholeEntrance);
            // The second pair runs the opposite way along x = 1,200,000: the entrance at z =
            // -400,000 leads to the exit at z = -1,100,000.
            Vector3 position4 = new Vector3(1200000f, 0f, -1100000f);
            WormholeExit wormholeExit1 = new WormholeExit();
            wormholeExit1.wormholePermanent = true;
            wormholeExit1.owner = "neutral";
            wormholeExit1.alwaysDraws = true;
            wormholeExit1.hasExitBeam = false;
            wormholeExit1.Initialize(game1, game1.Content, game1.GraphicsDevice, position4, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)wormholeExit1);
            wormholeExit1.currentSystem = this;
            this.objectGrid.AddID(wormholeExit1);
            Vector3 position5 = new Vector3(1200000f, 0f, -400000f);
            WormholeEntrance wormholeEntrance1 = new WormholeEntrance();
            wormholeEntrance1.wormholePermanent = true;
            wormholeEntrance1.owner = "neutral";
            wormholeEntrance1.alwaysDraws = true;
            wormholeEntrance1.Initialize(game1, game1.Content, game1.GraphicsDevice, position5, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            wormholeEntrance1.wormholeExit = wormholeExit1;
            game1.ActiveObjects.Add((GameObject)wormholeEntrance1);
            wormholeEntrance1.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance1);
            // Region 1 collects two entrances, this one and wormholeEntrance3 below, giving
            // triggers "path1_0" and "path1_1" in that order.
            this.extraObjectGrids[1].wormholeEntrances.Add(wormholeEntrance1);
            // This pair mirrors the first two through the origin, on the negative-x side, running
            // from z = 950,000 to z = 400,000.
            Vector3 position6 = new Vector3(-1550000f, 0f, 400000f);
            WormholeExit wormholeExit2 = new WormholeExit();
            wormholeExit2.wormholePermanent = true;
            wormholeExit2.owner = "neutral";
            wormholeExit2.alwaysDraws = true;
            wormholeExit2.hasExitBeam = false;
            wormholeExit2.Initialize(game1, game1.Content, game1.GraphicsDevice, position6, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)wormholeExit2);
            wormholeExit2.currentSystem = this;
            this.objectGrid.AddID(wormholeExit2);
            Vector3 position7 = new Vector3(-1550000f, 0f, 950000f);
            WormholeEntrance wormholeEntrance2 = new WormholeEntrance();
            wormholeEntrance2.wormholePermanent = true;
            wormholeEntrance2.owner = "neutral";
            wormholeEntrance2.alwaysDraws = true;
            wormholeEntrance2.Initialize(game1, game1.Content, game1.GraphicsDevice, position7, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            wormholeEntrance2.wormholeExit = wormholeExit2;
            game1.ActiveObjects.Add((GameObject)wormholeEntrance2);
            wormholeEntrance2.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance2);
            this.extraObjectGrids[2].wormholeEntrances.Add(wormholeEntrance2);
            Vector3 position8 = new Vector3(-1200000f, 0f, 950000f);
            WormholeExit wormholeExit3 = new WormholeExit();
            wormholeExit3.wormholePermanent = true;
            wormholeExit3.owner = "neutral";
            wormholeExit3.alwaysDraws = true;
            wormholeExit3.hasExitBeam = false;
            wormholeExit3.Initialize(game1, game1.Content, game1.GraphicsDevice, position8, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)wormholeExit3);
            wormholeExit3.currentSystem = this;
            this.objectGrid.AddID(wormholeExit3);
            Vector3 position9 = new Vector3(-1200000f, 0f, 400000f);
            WormholeEntrance wormholeEntrance3 = new WormholeEntrance();
            wormholeEntrance3.wormholePermanent = true;
            wormholeEntrance3.owner = "neutral";
            wormholeEntrance3.alwaysDraws = true;
            wormholeEntrance3.Initialize(game1, game1.Content, game1.GraphicsDevice, position9, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            wormholeEntrance3.wormholeExit = wormholeExit3;
            game1.ActiveObjects.Add((GameObject)wormholeEntrance3);
            wormholeEntrance3.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance3);
            // This entrance is added to region 1 rather than region 2, so it shares the region-1
            // list with wormholeEntrance1.
            this.extraObjectGrids[1].wormholeEntrances.Add(wormholeEntrance3);
            // This pair crosses the map along z = 1,450,000, from the entrance at x = -650,000 to
            // the exit at x = 650,000.
            Vector3 position10 = new Vector3(650000f, 0f, 1450000f);
            WormholeExit wormholeExit4 = new WormholeExit();
            wormholeExit4.wormholePermanent = true;
            wormholeExit4.owner = "neutral";
            wormholeExit4.alwaysDraws = true;
            wormholeExit4.hasExitBeam = false;
            wormholeExit4.Initialize(game1, game1.Content, game1.GraphicsDevice, position10, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)wormholeExit4);
            wormholeExit4.currentSystem = this;
            this.objectGrid.AddID(wormholeExit4);
            Vector3 position11 = new Vector3(-650000f, 0f, 1450000f);
            WormholeEntrance wormholeEntrance4 = new WormholeEntrance();
            wormholeEntrance4.wormholePermanent = true;
            wormholeEntrance4.owner = "neutral";
            wormholeEntrance4.alwaysDraws = true;
            wormholeEntrance4.Initialize(game1, game1.Content, game1.GraphicsDevice, position11, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            wormholeEntrance4.wormholeExit = wormholeExit4;
            game1.ActiveObjects.Add((GameObject)wormholeEntrance4);
            wormholeEntrance4.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance4);
            // Region 2 ends up holding wormholeEntrance2 and this one, giving "path2_0" and
            // "path2_1".
            this.extraObjectGrids[2].wormholeEntrances.Add(wormholeEntrance4);
            Vector3 position12 = new Vector3(1200000f, 0f, 400000f);
            WormholeExit wormholeExit5 = new WormholeExit();
            wormholeExit5.wormholePermanent = true;
            wormholeExit5.owner = "neutral";
            wormholeExit5.alwaysDraws = true;
            wormholeExit5.hasExitBeam = false;
            wormholeExit5.Initialize(game1, game1.Content, game1.GraphicsDevice, position12, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)wormholeExit5);
            wormholeExit5.currentSystem = this;
            this.objectGrid.AddID(wormholeExit5);
            Vector3 position13 = new Vector3(1200000f, 0f, 950000f);
            WormholeEntrance wormholeEntrance5 = new WormholeEntrance();
            wormholeEntrance5.wormholePermanent = true;
            wormholeEntrance5.owner = "neutral";
            wormholeEntrance5.alwaysDraws = true;
            wormholeEntrance5.Initialize(game1, game1.Content, game1.GraphicsDevice, position13, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            wormholeEntrance5.wormholeExit = wormholeExit5;
            game1.ActiveObjects.Add((GameObject)wormholeEntrance5);
            wormholeEntrance5.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance5);
            // After this, the entrance counts per region are 1, 2, 2 and 1, so the loop below
            // creates six triggers in total.
            this.extraObjectGrids[3].wormholeEntrances.Add(wormholeEntrance5);
            // The loop makes one trigger per registered entrance. Its idString is "path" plus the
            // region index, an underscore and the position in that region's list, for example
            // "path2_1" for wormholeEntrance4.
            for (int index = 0; index < this.extraObjectGrids.Count; ++index)
            {
                for (int y = 0; y < this.extraObjectGrids[index].wormholeEntrances.Count; ++y)
                {
                    Trigger trigger = new Trigger();
                    trigger.idString = "path" + index.ToString() + "_" + y.ToString();
                    TriggerResultTowerDefensePath towerDefensePath = new TriggerResultTowerDefensePath();
                    ArrowTD arrow = new ArrowTD();
                    arrow.owner = "enemy";
                    // Each path gets its own ArrowTD marker, owned by "enemy", with an id from the
                    // marker counter rather than the object counter. Every arrow is placed at the
                    // same fixed point and rotation; the path result refers to it only through
                    // markerID.
                    arrow.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(750000f, 0.0f, -700000f), new Vector3(0.0f, -5.497625f, 0.0f), game1.FindNextNewMarkerIndex());
                    arrow.size = 25f;
                    towerDefensePath.markerID = arrow.id;
                    game1.ActiveMarkers.Add((GameObject)arrow);
                    // Worked example for the first pair: the entrance is at (1,550,000, 0,
                    // -1,100,000) and the exit at (1,550,000, 0, -400,000). That gives toExit =
                    // (0, 0, 700,000), halfway = (0, 0, 350,000) and midPoint = (1,550,000, 0,
                    // -750,000).
                    Vector3 toExit = this.extraObjectGrids[index].wormholeEntrances[y].wormholeExit.position - this.extraObjectGrids[index].wormholeEntrances[y].position;
                    Vector3 halfway = toExit / 2f;
                    Vector3 midPoint = halfway + this.extraObjectGrids[index].wormholeEntrances[y].position;
                    // Each Ray is given a start point and a second point taken from the computed
                    // waypoints. The three Rays are added in travel order: entrance, midpoint,
                    // then approach.
                    towerDefensePath.initialPath.Add(new Ray(this.extraObjectGrids[index].wormholeEntrances[y].position, midPoint));
                    Vector3 exitPosition = this.extraObjectGrids[index].wormholeEntrances[y].wormholeExit.position;
                    // Normalize changes halfway in place, so midPoint must be computed before this
                    // line. With the example, halfway becomes (0, 0, 1) and exitOffset is (0, 0,
                    // 50,000). Every pair here has distinct ends, so the length is never zero.
                    halfway.Normalize();
                    Vector3 exitOffset = halfway * 50000f;
                    // approachPoint stops 50,000 short of the exit along the entrance-to-exit
                    // direction. In the example that is (1,550,000, 0, -450,000).
                    Vector3 approachPoint = exitPosition - exitOffset;
                    towerDefensePath.initialPath.Add(new Ray(midPoint, approachPoint));
                    // The third Ray starts at approachPoint, and its second point is computed the
                    // same way as approachPoint.
                    towerDefensePath.initialPath.Add(new Ray(approachPoint, this.extraObjectGrids[index].wormholeEntrances[y].wormholeExit.position - exitOffset));
                    trigger.results.Add((TriggerResult)towerDefensePath);
                    // Triggers go into the global level list, so their idStrings are the only
                    // thing that tells the six paths apart.
                    game1.level1.triggers.Add(trigger);
                }
            }
            // With fog of war off, the whole map is visible from the start. The cloud and fog tint
            // here is bluish at half strength.
            game1.fogOfWarOn = false;
            this.systemCloudColor = new Vector3(0.5f, 0.5f, 1f);
            this.systemCloudStrength = 0.5f;
            this.systemFogColor = new Vector3(0.25f, 0.25f, 1f);
            this.systemFogStrength = 0.5f;
            this.systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            this.systemLightA = new Vector3(0.15f, 0.15f, 0.15f);
            Random random = new Random(game1.RandomSeed());
            // The gas giant is initialized far below the play plane at (4,200,000, -4,200,000,
            // 4,200,000). Selection and targeting are disabled so it cannot be picked or attacked.
            // It is also added to celestialBodies as well as the usual object lists.
            Planet planet1 = new Planet();
            planet1.planetType = 2;
            planet1.atmosphereStrength = 0.5f;
            // The planet's owner is the owner argument passed to this method, unlike the
            // wormholes, which are fixed to "neutral".
            planet1.owner = owner;
            planet1.size = 3750f;
            planet1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(4200000f, -4200000f, 4200000f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            planet1.objectName = "Gas Giant";
            planet1.isSelectable = false;
            planet1.isTargetable = false;
            planet1.isTargetableByEnemies = false;
            game1.ActiveObjects.Add((GameObject)planet1);
            planet1.currentSystem = this;
            this.objectGrid.AddID(planet1);
            this.celestialBodies.Add((CelestialBody)planet1);
            // The first three belts share the center (1,600,000, -50,000, -200,000) and differ
            // only in the third argument: 0.0025, 0.005 and 0.01.
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(125000f, 150000, 0.0025f, 0.001f, new Vector3(1600000f, -50000f, -200000f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(125000f, 150000, 0.005f, 0.001f, new Vector3(1600000f, -50000f, -200000f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(125000f, 150000, 0.01f, 0.001f, new Vector3(1600000f, -50000f, -200000f), this);
            // Each of the other three centers gets two belts: 100,000 with 0.005 and 75,000 with
            // 0.01 for the first and third arguments. All of them sit 50,000 below the plane.
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(100000f, 100000, 0.005f, 0.001f, new Vector3(-250000f, -50000f, -900000f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(75000f, 100000, 0.01f, 0.001f, new Vector3(-250000f, -50000f, -900000f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(100000f, 100000, 0.005f, 0.001f, new Vector3(500000f, -50000f, 800000f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(75000f, 100000, 0.01f, 0.001f, new Vector3(500000f, -50000f, 800000f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(100000f, 100000, 0.005f, 0.001f, new Vector3(-600000f, -50000f, 1200000f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(75000f, 100000, 0.01f, 0.001f, new Vector3(-600000f, -50000f, 1200000f), this);
            // distanceToSun is used twice below: to place the sun billboard and to scale the
            // system light.
            this.distanceToSun = 150000000f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
            // The direction is normalized so the sun sits exactly 150,000,000 from the origin. Its
            // size argument works out to 5E+09 × (2000 / 150,000,000) ≈ 66,667. This second
            // SunBillboardEffect replaces the one assigned just above.
            Vector3 sunDirection = new Vector3(0.8f, 0.05f, -0.5f);
            sunDirection.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * sunDirection, 5E+09f * (2000f / this.distanceToSun), 0);
            // lightScale compares the system's doubled width with a tenth of the sun distance,
            // 15,000,000. For example, a systemWidth of 3,750,000 gives 7,500,000 / 15,000,000 =
            // 0.5.
            float lightScale = (float)((this.systemWidth * 2) / (this.distanceToSun * 0.1f));
            // The clamp caps lightScale at 1 once systemWidth reaches 7,500,000, so the light can
            // never exceed the full tint plus the base.
            if ((double)lightScale > 1.0)
                lightScale = 1f;
            // These lines overwrite the systemLight and systemLightA values set earlier. At
            // lightScale 0.5, systemLight = (0.2625, 0.25, 0.1875) + (0.22, 0.21, 0.2) = (0.4825,
            // 0.46, 0.3875), and systemLightA = 0.15 per channel. At lightScale 1 they are (0.745,
            // 0.71, 0.575) and 0.2.
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);
            // The outer loop runs once, so index1 is always 0 and the x offset is always -150,000.
            // The inner loop gives z offsets of 0 and 600,000, so clusters are centered at
            // (-150,000, -250,000, -300,000) and (-150,000, -250,000, 300,000).
            for (int index1 = 0; index1 < 1; ++index1)
            {
                for (int index2 = 0; index2 < 2; ++index2)
                {
                    Vector3 clusterCenter = new Vector3(0.0f, -250000f, -300000f);
                    Vector3 clusterOffset = new Vector3((float)(300000 * index1 - 150000), 0.0f, (float)(600000 * index2));
                    // Two identical AddNebulaCluster calls per position add two clusters at each
                    // of the two centers, four in total from this loop.
                    this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, clusterCenter + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
                    this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, clusterCenter + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
                }
            }
            // Each of the next two loops runs once. Applying the -150,000 x offset places one
            // cluster at (850,000, -450,000, -200,000) and one at (-1,150,000, -450,000, 200,000),
            // so the system gets six nebula clusters overall.
            for (int index1 = 0; index1 < 1; ++index1)
            {
                for (int index2 = 0; index2 < 1; ++index2)
                {
                    Vector3 clusterCenter = new Vector3(1000000f, -450000f, -200000f);
                    Vector3 clusterOffset = new Vector3((float)(300000 * index1 - 150000), 0.0f, (float)0);
                    this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, clusterCenter + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
                }
            }
            for (int index1 = 0; index1 < 1; ++index1)
            {
                for (int index2 = 0; index2 < 1; ++index2)
                {
                    Vector3 clusterCenter = new Vector3(-1000000f, -450000f, 200000f);
                    Vector3 clusterOffset = new Vector3((float)(300000 * index1 - 150000), 0.0f, (float)0);
                    this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, clusterCenter + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
                }
            }
            // Every player whose faction is not "neutral" is set to tech level 1. Observers are
            // included because this check looks only at factionName.
            for (int index = 0; index < game1.level1.players.Count; ++index)
            {
                if (game1.level1.players[index].factionName != "neutral")
                    game1.level1.players[index].techLevel = 1;
            }
            // The camera's look-at point is set to (1,250,000, 0, 0) before the fleet placement
            // below reuses newLookAt for spawn points.
            Vector3 newLookAt = new Vector3(1250000f, 0.0f, 0.0f);
            this.systemGame.lookAtPoint = newLookAt;
            float startAngle = 0f;
            // activePlayerCount is reduced only when the player at index 1 is an observer. An
            // observer at any other index is still counted.
            int activePlayerCount = game1.level1.players.Count;
            for (int index = 0; index < game1.level1.players.Count; ++index)
            {
                if (game1.level1.players[index].factionType == "observer" && index == 1)
                    --activePlayerCount;
            }
            // Placed players are spread around a circle of radius 1,700,000, starting at angle 0.
            // With three counted players the step is 2π / 2 = π, so the first lands at (1,700,000,
            // 0, 0) and the second at about (-1,700,000, 0, 0).
            for (int index = 0; index < game1.level1.players.Count; ++index)
            {
                if (game1.level1.players[index].factionName != "neutral" && game1.level1.players[index].factionType != "observer")
                {
                    double angle = (double)startAngle;
                    newLookAt.X = 1700000f * (float)Math.Cos(angle);
                    newLookAt.Y = 0.0f;
                    newLookAt.Z = 1700000f * (float)Math.Sin(angle);
                    // The two enemy factions ignore the circle and start at (-10, 0, -10) and (10,
                    // 0, 10), next to each other at the center. Their turns still advance
                    // startAngle for the players after them.
                    if (game1.level1.players[index].factionName == "enemy2")
                    {
                        newLookAt.X = -10f;
                        newLookAt.Z = -10f;
                    }
                    if (game1.level1.players[index].factionName == "enemy1")
                    {
                        newLookAt.X = 10f;
                        newLookAt.Z = 10f;
                    }
                    // The computed point is passed as both position arguments, along with the
                    // current angle.
                    this.AddRogueFleetUnits(game1.level1.players[index], newLookAt, newLookAt, startAngle);
                    // The guard skips the angle step only when there is a single player in total.
                    // startAngle advances only for players who were actually placed, so neutrals
                    // and observers do not use up a slot on the circle.
                    if (game1.level1.players.Count - 1 != 0)
                        startAngle += 6.2831855f / (float)(activePlayerCount - 1);
                }
                newLookAt += new Vector3(100000f, 0.0f, 0.0f);
            }
        }
    }
}
