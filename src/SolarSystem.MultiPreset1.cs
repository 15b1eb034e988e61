/*
 * Lays out a multiplayer map inside a SolarSystem: four extra spatial regions at the corners,
 * eight linked wormhole exit/entrance pairs, one tower-defense path trigger per entrance, the sun
 * and system lighting, four moons, scrap and asteroid belts, and starting units for each active
 * player. Spawned objects follow one pattern: set fields, Initialize with an id from
 * game1.FindNextNewIndex, add to game1.ActiveObjects, set currentSystem to this system, then
 * register in objectGrid. Order matters, because wormhole entrances are filed into the extra grids
 * built first, and the path loop then walks those grids' entrance lists. Player starts are spread
 * around a ring, and the camera target ends on the start of the player whose factionName is
 * "player".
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
        /// owner is given only to the four moons. Each call appends a new set of regions,
        /// wormholes, markers, triggers, moons, belts and spawners to the system and game lists.
        /// Nothing is cleared first.
        /// </summary>
        public void InitMultiPreset1(Game1 game1, String owner)
        {
            //extras
            Vector3 offset;
            int width;
            int height;

            //4 extras on corners, large ones
            offset = new Vector3(1000000.0f, 0, 1000000.0f);
            // The first two regions are 1,500,000 units on a side. The quad trees get half of
            // that, 750,000, as their extents. SetupTree and ObjectGrid.Initialize get the full
            // width and height.
            width = 1500000;
            height = 1500000;

            ObjectQuadTree tempTree;
            tempTree = new ObjectQuadTree();
            tempTree.Init(game1.Content, width / 2, height / 2, offset, null);
            this.extraObjectQuadTrees.Add(tempTree);

            ObjectGridQuadTree tempTree2g;
            tempTree2g = new ObjectGridQuadTree();
            // The grid quad tree gets its offset twice: once as globalOffset and again through
            // Init. Each region's grid quad tree and ObjectGrid share one extraIndex, counting 0
            // to 3 in the order the regions are added.
            tempTree2g.globalOffset = offset;
            tempTree2g.extraIndex = 0;
            tempTree2g.Init(game1, game1.Content, width / 2, height / 2, offset, null);
            // The large regions use 16 by 16 cells. The two 1,000,000-unit regions below use 8 by
            // 8. For every region, the same counts go to SetupTree and to ObjectGrid.Initialize.
            tempTree2g.SetupTree(game1, 16, 16, width, height);
            this.extraObjectGridQuadTrees.Add(tempTree2g);

            ObjectGrid tempGrid;
            tempGrid = new ObjectGrid();
            tempGrid.offsetPosition = offset;
            tempGrid.OGSystemID = this.systemID;
            tempGrid.extraIndex = 0;
            tempGrid.Initialize(game1, 16, 16, width, height);
            this.extraObjectGrids.Add(tempGrid);

            //4 extras on corners, large ones
            offset = new Vector3(-1000000.0f, 0, -1000000.0f);
            // This second large region is the first one mirrored through the origin, with the same
            // size and cell counts.
            width = 1500000;
            height = 1500000;

            tempTree = new ObjectQuadTree();
            tempTree.Init(game1.Content, width / 2, height / 2, offset, null);
            this.extraObjectQuadTrees.Add(tempTree);

            tempTree2g = new ObjectGridQuadTree();
            tempTree2g.globalOffset = offset;
            tempTree2g.extraIndex = 1;
            tempTree2g.Init(game1, game1.Content, width / 2, height / 2, offset, null);
            tempTree2g.SetupTree(game1, 16, 16, width, height);
            this.extraObjectGridQuadTrees.Add(tempTree2g);

            tempGrid = new ObjectGrid();
            tempGrid.offsetPosition = offset;
            tempGrid.OGSystemID = this.systemID;
            tempGrid.extraIndex = 1;
            tempGrid.Initialize(game1, 16, 16, width, height);
            this.extraObjectGrids.Add(tempGrid);

            // The remaining two corners get smaller regions. Moons 1 and 2 are later placed
            // exactly at these two offsets, and the asteroid belts are centred on them.
            offset = new Vector3(-1000000.0f, 0, 1000000.0f);
            width = 1000000;
            height = 1000000;

            tempTree = new ObjectQuadTree();
            tempTree.Init(game1.Content, width / 2, height / 2, offset, null);
            this.extraObjectQuadTrees.Add(tempTree);

            tempTree2g = new ObjectGridQuadTree();
            tempTree2g.globalOffset = offset;
            tempTree2g.extraIndex = 2;
            tempTree2g.Init(game1, game1.Content, width / 2, height / 2, offset, null);
            tempTree2g.SetupTree(game1, 8, 8, width, height);
            this.extraObjectGridQuadTrees.Add(tempTree2g);


            tempGrid = new ObjectGrid();
            tempGrid.offsetPosition = offset;
            tempGrid.OGSystemID = this.systemID;
            tempGrid.extraIndex = 2;
            tempGrid.Initialize(game1, 8, 8, width, height);
            this.extraObjectGrids.Add(tempGrid);

            offset = new Vector3(1000000.0f, 0, -1000000.0f);
            width = 1000000;
            height = 1000000;

            tempTree = new ObjectQuadTree();
            tempTree.Init(game1.Content, width / 2, height / 2, offset, null);
            this.extraObjectQuadTrees.Add(tempTree);

            tempTree2g = new ObjectGridQuadTree();
            tempTree2g.globalOffset = offset;
            tempTree2g.extraIndex = 3;
            tempTree2g.Init(game1, game1.Content, width / 2, height / 2, offset, null);
            tempTree2g.SetupTree(game1, 8, 8, width, height);
            this.extraObjectGridQuadTrees.Add(tempTree2g);

            tempGrid = new ObjectGrid();
            tempGrid.offsetPosition = offset;
            tempGrid.OGSystemID = this.systemID;
            tempGrid.extraIndex = 3;
            tempGrid.Initialize(game1, 8, 8, width, height);
            this.extraObjectGrids.Add(tempGrid);

            //wormholes
            //left one
            Vector3 wormholeExitLocation = new Vector3(800000.0f, 0.0f, -600000.0f);
            // Eight exit/entrance pairs follow. Each exit is built first, so the entrance created
            // right after it can point at it through wormholeExit. All are permanent, neutral and
            // always drawn, and the exits have hasExitBeam off.
            WormholeExit wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            // Every wormhole, moon and scrap spawner here gets the same rotation, 1.57075 radians
            // about Y. Its id comes from game1.FindNextNewIndex during Initialize, before the
            // object is added to any list.
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            // Both halves of each pair go into the system's main objectGrid. Only entrances are
            // also listed in an extra grid's wormholeEntrances.
            this.objectGrid.AddID(wormholeExit);

            Vector3 wormholeEntranceLocation = new Vector3(800000.0f, 0.0f, 350000.0f);
            WormholeEntrance wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntranceLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            // The link runs from entrance to exit only. The path loop below reads each entrance's
            // wormholeExit.position, so an entrance must not be left without an exit.
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            // Entrances are split across the extra grids as follows: grid 0 gets two, grid 1
            // three, grid 2 two, grid 3 one, eight in all. The fixed indexes 0 to 3 rely on the
            // four regions above being the first entries in extraObjectGrids.
            this.extraObjectGrids[0].wormholeEntrances.Add(wormholeEntrance);

            wormholeExitLocation = new Vector3(1300000.0f, 0.0f, 350000.0f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            this.objectGrid.AddID(wormholeExit);

            wormholeEntranceLocation = new Vector3(1300000.0f, 0.0f, -600000.0f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntranceLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            this.extraObjectGrids[3].wormholeEntrances.Add(wormholeEntrance);

            wormholeExitLocation = new Vector3(600000.0f, 0.0f, -800000.0f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            this.objectGrid.AddID(wormholeExit);

            wormholeEntranceLocation = new Vector3(-350000.0f, 0.0f, -800000.0f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntranceLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            this.extraObjectGrids[1].wormholeEntrances.Add(wormholeEntrance);

            wormholeExitLocation = new Vector3(-350000.0f, 0.0f, -1300000.0f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            this.objectGrid.AddID(wormholeExit);

            wormholeEntranceLocation = new Vector3(600000.0f, 0.0f, -1300000.0f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntranceLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            this.extraObjectGrids[2].wormholeEntrances.Add(wormholeEntrance);

            wormholeExitLocation = new Vector3(-800000.0f, 0.0f, 600000.0f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            this.objectGrid.AddID(wormholeExit);

            wormholeEntranceLocation = new Vector3(-800000.0f, 0.0f, -350000.0f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntranceLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            this.extraObjectGrids[1].wormholeEntrances.Add(wormholeEntrance);

            wormholeExitLocation = new Vector3(-1300000.0f, 0.0f, -350000.0f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            this.objectGrid.AddID(wormholeExit);

            wormholeEntranceLocation = new Vector3(-1300000.0f, 0.0f, 600000.0f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntranceLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            this.extraObjectGrids[2].wormholeEntrances.Add(wormholeEntrance);

            wormholeExitLocation = new Vector3(-600000.0f, 0.0f, 800000.0f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            this.objectGrid.AddID(wormholeExit);

            wormholeEntranceLocation = new Vector3(350000.0f, 0.0f, 800000.0f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntranceLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            this.extraObjectGrids[0].wormholeEntrances.Add(wormholeEntrance);

            wormholeExitLocation = new Vector3(350000.0f, 0.0f, 1300000.0f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeExitLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            this.objectGrid.AddID(wormholeExit);

            wormholeEntranceLocation = new Vector3(-600000.0f, 0.0f, 1300000.0f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholeEntranceLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            this.objectGrid.AddID(wormholeEntrance);
            this.extraObjectGrids[1].wormholeEntrances.Add(wormholeEntrance);

            // For each entrance in each extra grid, this builds one Trigger holding one
            // tower-defense path result, so the shown wormholes yield eight triggers.
            for (int i = 0; i < this.extraObjectGrids.Count; i++)
            {
                for (int j = 0; j < this.extraObjectGrids[i].wormholeEntrances.Count; j++)
                {
                    //build a path set
                    Trigger tempTrigger = new Trigger();
                    // i is the extra grid and j is the entrance's place in that grid's list. For
                    // example, grid 1's third entrance, at (-600000, 0, 1300000), becomes
                    // "path1_2".
                    tempTrigger.idString = "path" + i.ToString() + "_" + j.ToString();
                    TriggerResultTowerDefensePath triggerResult1 = new TriggerResultTowerDefensePath();
                    // Each path gets its own enemy-owned ArrowTD marker. All of them share the
                    // fixed point (750000, 0, -700000), the same rotation and size 25. Marker ids
                    // come from FindNextNewMarkerIndex, and markers go into game1.ActiveMarkers
                    // rather than ActiveObjects.
                    ArrowTD arrow = new ArrowTD();
                    arrow.owner = "enemy";
                    Vector3 rot = new Vector3(0, -5.497625f, 0);
                    arrow.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(750000, 0, -700000), rot, game1.FindNextNewMarkerIndex());
                    arrow.size = 25;
                    // The path result refers to its marker only through this id.
                    triggerResult1.markerID = arrow.id;
                    game1.ActiveMarkers.Add(arrow);

                    // forwardVec becomes half the entrance-to-exit vector. For the first pair,
                    // entrance (800000, 0, 350000) and exit (800000, 0, -600000) give (0, 0,
                    // -950000), halved to (0, 0, -475000), so nextPos is the midpoint (800000, 0,
                    // -125000).
                    Vector3 forwardVec = this.extraObjectGrids[i].wormholeEntrances[j].wormholeExit.position - this.extraObjectGrids[i].wormholeEntrances[j].position;
                    forwardVec = forwardVec / 2.0f;
                    Vector3 nextPos = forwardVec + this.extraObjectGrids[i].wormholeEntrances[j].position;
                    // The first segment runs from the entrance to that midpoint. Each Ray here is
                    // built from two points, and the second lands in the Ray's Direction field.
                    triggerResult1.initialPath.Add(new Ray(this.extraObjectGrids[i].wormholeEntrances[j].position, nextPos));

                    Vector3 endPos = this.extraObjectGrids[i].wormholeEntrances[j].wormholeExit.position;
                    // Normalizing and scaling turns the half-vector into a 50,000-unit step along
                    // the same heading. No shown pair has its entrance and exit at one spot, so
                    // the vector is never zero here.
                    forwardVec.Normalize();
                    forwardVec = forwardVec * 50000.0f;
                    // endPos sits 50,000 units short of the exit along the path. For the first
                    // pair, (800000, 0, -600000) becomes (800000, 0, -550000), and the second
                    // segment runs from the midpoint to there.
                    endPos = endPos - forwardVec;
                    triggerResult1.initialPath.Add(new Ray(nextPos, endPos));
                    // The third segment starts at endPos. Its second point, the exit position
                    // minus the same 50,000-unit step, works out to the same coordinates as
                    // endPos.
                    triggerResult1.initialPath.Add(new Ray(endPos, this.extraObjectGrids[i].wormholeEntrances[j].wormholeExit.position - forwardVec));


                    tempTrigger.results.Add(triggerResult1);
                    // Triggers are stored on game1.level1, not on this system.
                    game1.level1.triggers.Add(tempTrigger);
                }
            }

            // The sun's placement and the lighting falloff below are both derived from this
            // distance.
            this.distanceToSun = 150000000.0f;


            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, this.distanceToSun * new Vector3(.8f, 0.05f, -.5f), 5e9f / this.distanceToSun, 0);

            Vector3 position = new Vector3(.8f, 0.05f, -.5f);
            position.Normalize();
            Sun = new SunBillboardEffect();
            // The direction (0.8, 0.05, -0.5) is normalized (its length is about 0.945) and then
            // pushed out 150,000,000 units. The third argument works out to 5e9 × 2000 /
            // 150,000,000 ≈ 66,667.
            Sun.Initialize(game1, this.distanceToSun * position, 5e9f * (2000.0f / this.distanceToSun), 0);


            // The ratio is twice systemWidth over a tenth of the sun distance, capped at 1. A
            // systemWidth of 3,000,000, for example, gives 6,000,000 / 15,000,000 = 0.4.
            float sunVisibilityModifier = ((float)this.systemWidth * 2) / (this.distanceToSun * 0.1f);
            if (sunVisibilityModifier > 1.0f)
                sunVisibilityModifier = 1.0f;
            // The modifier scales only the first term, so light never drops below the constant
            // base. At 0.4, systemLight is (0.43, 0.41, 0.35); at the cap it is (0.745, 0.71,
            // 0.575). systemLightA ranges from 0.1 to 0.2 per channel.
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunVisibilityModifier + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunVisibilityModifier + new Vector3(0.1f, 0.1f, 0.1f);

            // Every player whose factionName is not "neutral" starts at tech level 1, observers
            // included.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random random = new Random(game1.RandomSeed());
            Moon tempPlanet2;

            // Four moons share planetType 0, the caller's owner and an atmosphereStrength of 0.01.
            // Unlike the wormholes and spawners, they are also added to celestialBodies.
            tempPlanet2 = new Moon();
            tempPlanet2.planetType = 0;
            tempPlanet2.owner = owner;
            tempPlanet2.atmosphereStrength = 0.01f;
            tempPlanet2.size = 40;
            // Moon 1 is placed at the centre offset of the third extra region, and moon 2, below,
            // at the fourth.
            tempPlanet2.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-1000000.0f, 0, 1000000.0f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            tempPlanet2.objectName = "moon 1";
            game1.ActiveObjects.Add(tempPlanet2);
            tempPlanet2.currentSystem = this;
            this.objectGrid.AddID(tempPlanet2);
            this.celestialBodies.Add(tempPlanet2);


            tempPlanet2 = new Moon();
            tempPlanet2.planetType = 0;
            tempPlanet2.owner = owner;
            tempPlanet2.atmosphereStrength = 0.01f;
            tempPlanet2.size = 40;
            tempPlanet2.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1000000.0f, 0, -1000000.0f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            tempPlanet2.objectName = "moon 2";
            game1.ActiveObjects.Add(tempPlanet2);
            tempPlanet2.currentSystem = this;
            this.objectGrid.AddID(tempPlanet2);
            this.celestialBodies.Add(tempPlanet2);

            // Moons 3 and 4 are larger (size 50) and sit mirrored through the origin at
            // (±1,400,000, 0, ±900,000).
            tempPlanet2 = new Moon();
            tempPlanet2.planetType = 0;
            tempPlanet2.owner = owner;
            tempPlanet2.atmosphereStrength = 0.01f;
            tempPlanet2.size = 50;
            tempPlanet2.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1400000.0f, 0, 900000.0f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            tempPlanet2.objectName = "moon 3";
            game1.ActiveObjects.Add(tempPlanet2);
            tempPlanet2.currentSystem = this;
            this.objectGrid.AddID(tempPlanet2);
            this.celestialBodies.Add(tempPlanet2);

            tempPlanet2 = new Moon();
            tempPlanet2.planetType = 0;
            tempPlanet2.owner = owner;
            tempPlanet2.atmosphereStrength = 0.01f;
            tempPlanet2.size = 50;
            tempPlanet2.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-1400000.0f, 0, -900000.0f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            tempPlanet2.objectName = "moon 4";
            game1.ActiveObjects.Add(tempPlanet2);
            tempPlanet2.currentSystem = this;
            this.objectGrid.AddID(tempPlanet2);
            this.celestialBodies.Add(tempPlanet2);

            // Scrap belts come in pairs mirrored through the origin at z ±900,000, 35,000 units
            // below the plane. Moving outward in x from 800,000 to 875,000 to 950,000, the third
            // argument doubles from 0.005 to 0.01 to 0.02.
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.005f, 1.0f, new Vector3(800000.0f, -35000.0f, 900000.0f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.005f, 1.0f, new Vector3(-800000.0f, -35000.0f, -900000.0f), this);

            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.01f, 1.0f, new Vector3(875000.0f, -35000.0f, 900000.0f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.01f, 1.0f, new Vector3(-875000.0f, -35000.0f, -900000.0f), this);

            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.02f, 1.0f, new Vector3(950000.0f, -35000.0f, 900000.0f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.02f, 1.0f, new Vector3(-950000.0f, -35000.0f, -900000.0f), this);

            // This loop and the next each run once, placing one neutral scrap spawner at the
            // centre of the middle (875,000) belt on each side.
            for (int i = 0; i < 1; i++)
            {
                Vector3 scrapSpawnLocation = new Vector3(875000, -35000, 900000);
                ScrapSpawner tempSs = new ScrapSpawner();
                tempSs.owner = "neutral";
                tempSs.Initialize(game1, game1.Content, game1.GraphicsDevice, scrapSpawnLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                // Each spawner scans 200,000 units with a threshold of 500,000, uses timer limits
                // of 10 for both scanning and spawning, and spawns 3 scrap at a time.
                tempSs.scrapScanRange = 2e5f;
                tempSs.scrapValueThreshold = 5e5f;
                tempSs.scrapScanTimerMax = 10;
                tempSs.scrapSpawnTimerMax = 10;
                tempSs.numScrapToSpawn = 3;
                game1.ActiveObjects.Add(tempSs);
                tempSs.currentSystem = this;
                this.objectGrid.AddID(tempSs);
            }

            for (int i = 0; i < 1; i++)
            {
                Vector3 scrapSpawnLocation = new Vector3(-875000, -35000, -900000);
                ScrapSpawner tempSs = new ScrapSpawner();
                tempSs.owner = "neutral";
                tempSs.Initialize(game1, game1.Content, game1.GraphicsDevice, scrapSpawnLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tempSs.scrapScanRange = 2e5f;
                tempSs.scrapValueThreshold = 5e5f;
                tempSs.scrapScanTimerMax = 10;
                tempSs.scrapSpawnTimerMax = 10;
                tempSs.numScrapToSpawn = 3; 
                game1.ActiveObjects.Add(tempSs);
                tempSs.currentSystem = this;
                this.objectGrid.AddID(tempSs);
            }

            // Another mirrored set of scrap belts sits at (1,100,000, ‑1,200,000) and (‑1,100,000,
            // 1,200,000), beside the two small corner regions.
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.01f, 1.0f, new Vector3(1100000.0f, -35000.0f, -1200000.0f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.01f, 1.0f, new Vector3(-1100000.0f, -35000.0f, 1200000.0f), this);

            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.01f, 1.0f, new Vector3(1100000.0f, -35000.0f, -1200000.0f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.01f, 1.0f, new Vector3(-1100000.0f, -35000.0f, 1200000.0f), this);

            // Asteroid belts are centred on moons 2 and 1. In each pair, the second call halves
            // the second and third arguments and doubles the fifth, relative to the first call.
            this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(150000, 50000, 0.005f, new Vector3(1000000, 0, -1000000), 1.0f, this);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(150000, 25000, 0.0025f, new Vector3(1000000, 0, -1000000), 2.0f, this);

            this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(150000, 50000, 0.005f, new Vector3(-1000000, 0, 1000000), 1.0f, this);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(150000, 25000, 0.0025f, new Vector3(-1000000, 0, 1000000), 2.0f, this);

            // This is the default camera target. It is replaced below if a player with factionName
            // "player" gets a start position.
            Vector3 lookPosition = new Vector3(1250000.0f, 0.0f, 0.0f);
            this.systemGame.lookAtPoint = lookPosition;


            // Start positions begin at 0.785398 radians, an eighth of a turn, so the first start
            // lands near the (1,000,000, 1,000,000) corner.
            float angleCounter = 0.785398f;
            // actualLength is the player count, minus one only when the player at index 1 is an
            // observer. The angle step below divides by actualLength - 1.
            int actualLength = game1.level1.players.Count;

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if ((game1.level1.players[i].factionType == "observer") && (i == 1))
                    actualLength -= 1;
            }

            // Only players that are neither neutral nor observers get starting units. Each one is
            // placed on a ring of radius 1,500,000 in the XZ plane.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if ((game1.level1.players[i].factionName != "neutral") && (game1.level1.players[i].factionType != "observer"))
                {


                    // For the first placed player, the angle of 0.785398 gives roughly (1,060,660,
                    // 0, 1,060,660).
                    lookPosition.X = 1500000.0f * (float)Math.Cos(angleCounter);
                    lookPosition.Y = 0.0f;
                    lookPosition.Z = 1500000.0f * (float)Math.Sin(angleCounter);
                    // The angle is passed along with the position, so starting units can be laid
                    // out relative to the same heading.
                    AddStartingUnits(game1.level1.players[i], lookPosition, angleCounter);
                    // The angle advances only after a player is placed. With actualLength 3, the
                    // step is 2π / 2 = π, so a second placed player lands near (-1,060,660, 0,
                    // -1,060,660), the opposite large corner.
                    if ((game1.level1.players.Count - 1) != 0)
                        angleCounter += (2.0f * 3.141592f) / ((float)actualLength - 1);
                    // lookAtPoint takes a copy of the current start position, so later changes to
                    // lookPosition do not move the camera target.
                    if (game1.level1.players[i].factionName == "player")
                        this.systemGame.lookAtPoint = lookPosition;

                }
                lookPosition += new Vector3(100000.0f, 0.0f, 0.0f);
            }
        }
    }
}
