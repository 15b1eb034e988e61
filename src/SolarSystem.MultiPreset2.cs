/*
 * Builds a fixed multiplayer map inside this solar system in one pass. It creates seven extra
 * spatial regions, fourteen permanent neutral wormhole links, one tower-defense path trigger per
 * wormhole entrance, the sun and light levels, four moons, scrap belts with spawners and turrets,
 * and then starting units for each faction. Each region is an ObjectQuadTree, an
 * ObjectGridQuadTree and an ObjectGrid appended to three parallel lists, so list position n and
 * extraIndex n name the same region. The trigger loop walks each region's wormholeEntrances list,
 * so regions must exist before wormholes and wormholes before triggers. Every region, wormhole
 * pair, moon, belt cluster and spawner has a twin mirrored through the origin, where (x, z)
 * becomes (-x, -z); the central pieces sit on the origin itself.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Storage;
using Steamworks;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Sets up the whole layout on this system; owner is used only for the four moons. game1
        /// supplies content, graphics, fresh object and marker ids, the ActiveObjects and
        /// ActiveMarkers lists, and level1 with its players and triggers. The extraIndex literals 0
        /// to 6 match the list positions only when extraObjectQuadTrees, extraObjectGridQuadTrees
        /// and extraObjectGrids are empty on entry.
        /// </summary>
        public void InitMultiPreset2(Game1 game1, string owner)
        {
            // These locals are reused by every repeated block below, and each block overwrites
            // them before use, so no value carries from one region or wormhole pair to the next.
            ObjectGridQuadTree objectGridQuadTree1;
            int width, height;
            Vector3 offsetPosition;
            ObjectGrid test1;
            WormholeEntrance wormholeEntrance;
            WormholeExit wormholeExit;
            Vector3 wormholePosition;
            Vector3 path0, path1, path2;
            Trigger trigger1;
            TriggerResultTowerDefensePath trigger2;
            ArrowTD towerDefenseMarker1;

            // i walks the regions and j walks one region's wormhole entrances when the triggers
            // are built.
            int i, j;

            // Region 0 is the large corner region at (+1.6e6, +1.6e6), 1.7e6 units on a side. The
            // first eligible player starts at this same corner in the final loop.
            offsetPosition = new Vector3(1.6e6f, 0.0f, 1.6e6f);
            width = 1700000;
            height = 1700000;

            // The ObjectQuadTree is added first and then initialised through the last list slot.
            // Init receives half the width and height (850000 here) together with the region
            // offset.
            extraObjectQuadTrees.Add(new ObjectQuadTree());
            extraObjectQuadTrees[extraObjectQuadTrees.Count - 1].Init(game1.Content, width / 2, height / 2, offsetPosition, null);

            // globalOffset and extraIndex are set before Init and SetupTree, which receive the
            // same half sizes and offset as the matching ObjectQuadTree.
            objectGridQuadTree1 = new ObjectGridQuadTree();
            objectGridQuadTree1.globalOffset = offsetPosition;
            objectGridQuadTree1.extraIndex = 0;
            objectGridQuadTree1.Init(game1, game1.Content, width / 2, height / 2, offsetPosition, null);
            // The two large corner regions are split 16 by 16; the five smaller regions below use
            // 8 by 8.
            objectGridQuadTree1.SetupTree(game1, 16, 16, width, height);
            extraObjectGridQuadTrees.Add(objectGridQuadTree1);

            // The ObjectGrid copies the quadtree's offset, cell counts, size and extraIndex, and
            // records this system's systemID. Its wormholeEntrances list is filled later and
            // drives trigger creation.
            test1 = new ObjectGrid();
            test1.offsetPosition = offsetPosition;
            test1.OGSystemID = systemID;
            test1.extraIndex = 0;
            test1.Initialize(game1, 16, 16, width, height);
            extraObjectGrids.Add(test1);



            // Region 1 mirrors region 0 at (-1.6e6, -1.6e6), with the same 1.7e6 size and 16 by 16
            // split. Second and later eligible players start here.
            offsetPosition = new Vector3(-1.6e6f, 0.0f, -1.6e6f);
            width = 1700000;
            height = 1700000;

            extraObjectQuadTrees.Add(new ObjectQuadTree());
            extraObjectQuadTrees[extraObjectQuadTrees.Count - 1].Init(game1.Content, width / 2, height / 2, offsetPosition, null);

            objectGridQuadTree1 = new ObjectGridQuadTree();
            objectGridQuadTree1.globalOffset = offsetPosition;
            objectGridQuadTree1.extraIndex = 1;
            objectGridQuadTree1.Init(game1, game1.Content, width / 2, height / 2, offsetPosition, null);
            objectGridQuadTree1.SetupTree(game1, 16, 16, width, height);
            extraObjectGridQuadTrees.Add(objectGridQuadTree1);

            test1 = new ObjectGrid();
            test1.offsetPosition = offsetPosition;
            test1.OGSystemID = systemID;
            test1.extraIndex = 1;
            test1.Initialize(game1, 16, 16, width, height);
            extraObjectGrids.Add(test1);



            // Region 2 is the central 1e6 square at the origin. Its mirror image is itself, so
            // both of its wormhole entrances are filed here.
            offsetPosition = new Vector3(0.0f, 0.0f, 0.0f);
            width = 1000000;
            height = 1000000;

            extraObjectQuadTrees.Add(new ObjectQuadTree());
            extraObjectQuadTrees[extraObjectQuadTrees.Count - 1].Init(game1.Content, width / 2, height / 2, offsetPosition, null);

            objectGridQuadTree1 = new ObjectGridQuadTree();
            objectGridQuadTree1.globalOffset = offsetPosition;
            objectGridQuadTree1.extraIndex = 2;
            objectGridQuadTree1.Init(game1, game1.Content, width / 2, height / 2, offsetPosition, null);
            objectGridQuadTree1.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(objectGridQuadTree1);

            test1 = new ObjectGrid();
            test1.offsetPosition = offsetPosition;
            test1.OGSystemID = systemID;
            test1.extraIndex = 2;
            test1.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(test1);



            // Region 3 is a 1e6 square at (-1e5, +1.5e6). A scrap belt and a mining turret are
            // later placed at its centre.
            offsetPosition = new Vector3(-1.0e5f, 0.0f, 1.5e6f);
            width = 1000000;
            height = 1000000;

            extraObjectQuadTrees.Add(new ObjectQuadTree());
            extraObjectQuadTrees[extraObjectQuadTrees.Count - 1].Init(game1.Content, width / 2, height / 2, offsetPosition, null);

            objectGridQuadTree1 = new ObjectGridQuadTree();
            objectGridQuadTree1.globalOffset = offsetPosition;
            objectGridQuadTree1.extraIndex = 3;
            objectGridQuadTree1.Init(game1, game1.Content, width / 2, height / 2, offsetPosition, null);
            objectGridQuadTree1.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(objectGridQuadTree1);

            test1 = new ObjectGrid();
            test1.offsetPosition = offsetPosition;
            test1.OGSystemID = systemID;
            test1.extraIndex = 3;
            test1.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(test1);



            // Region 4 is a 1.25e6 square at (-1.6e6, +7.5e5). Moon 1 is later placed at exactly
            // this point.
            offsetPosition = new Vector3(-1.6e6f, 0.0f, 7.5e5f);
            width = 1250000;
            height = 1250000;

            extraObjectQuadTrees.Add(new ObjectQuadTree());
            extraObjectQuadTrees[extraObjectQuadTrees.Count - 1].Init(game1.Content, width / 2, height / 2, offsetPosition, null);

            objectGridQuadTree1 = new ObjectGridQuadTree();
            objectGridQuadTree1.globalOffset = offsetPosition;
            objectGridQuadTree1.extraIndex = 4;
            objectGridQuadTree1.Init(game1, game1.Content, width / 2, height / 2, offsetPosition, null);
            objectGridQuadTree1.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(objectGridQuadTree1);

            test1 = new ObjectGrid();
            test1.offsetPosition = offsetPosition;
            test1.OGSystemID = systemID;
            test1.extraIndex = 4;
            test1.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(test1);



            // Region 5 mirrors region 3 at (+1e5, -1.5e6) and also gets a belt and turret at its
            // centre.
            offsetPosition = new Vector3(1.0e5f, 0.0f, -1.5e6f);
            width = 1000000;
            height = 1000000;

            extraObjectQuadTrees.Add(new ObjectQuadTree());
            extraObjectQuadTrees[extraObjectQuadTrees.Count - 1].Init(game1.Content, width / 2, height / 2, offsetPosition, null);

            objectGridQuadTree1 = new ObjectGridQuadTree();
            objectGridQuadTree1.globalOffset = offsetPosition;
            objectGridQuadTree1.extraIndex = 5;
            objectGridQuadTree1.Init(game1, game1.Content, width / 2, height / 2, offsetPosition, null);
            objectGridQuadTree1.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(objectGridQuadTree1);

            test1 = new ObjectGrid();
            test1.offsetPosition = offsetPosition;
            test1.OGSystemID = systemID;
            test1.extraIndex = 5;
            test1.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(test1);



            // Region 6 mirrors region 4 at (+1.6e6, -7.5e5) and holds moon 2. Together with region
            // 4, it receives the most wormhole entrances (three each).
            offsetPosition = new Vector3(1.6e6f, 0.0f, -7.5e5f);
            width = 1250000;
            height = 1250000;

            extraObjectQuadTrees.Add(new ObjectQuadTree());
            extraObjectQuadTrees[extraObjectQuadTrees.Count - 1].Init(game1.Content, width / 2, height / 2, offsetPosition, null);

            objectGridQuadTree1 = new ObjectGridQuadTree();
            objectGridQuadTree1.globalOffset = offsetPosition;
            objectGridQuadTree1.extraIndex = 6;
            objectGridQuadTree1.Init(game1, game1.Content, width / 2, height / 2, offsetPosition, null);
            objectGridQuadTree1.SetupTree(game1, 8, 8, width, height);
            extraObjectGridQuadTrees.Add(objectGridQuadTree1);

            test1 = new ObjectGrid();
            test1.offsetPosition = offsetPosition;
            test1.OGSystemID = systemID;
            test1.extraIndex = 6;
            test1.Initialize(game1, 8, 8, width, height);
            extraObjectGrids.Add(test1);



            // Each link builds its exit first so the entrance can point at it through
            // wormholeExit. Only the entrance is filed under a region. This pair runs in -X from
            // (8e5, 1.25e6) to (3e5, 1.25e6) and is filed under region 0.
            wormholePosition = new Vector3(3.0e5f, 0.0f, 1.25e6f);
            wormholeExit = new WormholeExit();
            // Exits are permanent, neutral, always drawn and have no exit beam. Entrances set the
            // same flags except hasExitBeam.
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            // Every object in this method uses the same Y rotation, and FindNextNewIndex hands out
            // ids in creation order, so reordering blocks changes which id each object gets.
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            // currentSystem is set and the object is registered in this system's main objectGrid,
            // separate from the seven extra region grids.
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(8.0e5f, 0.0f, 1.25e6f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            // Entries in a region list become trigger "pathI_J" in insertion order, so this
            // entrance becomes path0_0.
            extraObjectGrids[0].wormholeEntrances.Add(wormholeEntrance);



            // This is the reverse lane in +X from (3e5, 1.1e6) to (8e5, 1.1e6). It is filed under
            // region 3 as path3_0.
            wormholePosition = new Vector3(8.0e5f, 0.0f, 1.1e6f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(3.0e5f, 0.0f, 1.1e6f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[3].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs from (-5e5, 1.1e6) to (-1.1e6, 8.5e5) and is filed under region 3 as
            // path3_1.
            wormholePosition = new Vector3(-1.1e6f, 0.0f, 8.5e5f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(-5.0e5f, 0.0f, 1.1e6f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[3].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs from (-1.1e6, 1.25e6) to (-5e5, 1.5e6) and is filed under region 4 as
            // path4_0.
            wormholePosition = new Vector3(-5.0e5f, 0.0f, 1.5e6f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(-1.1e6f, 0.0f, 1.25e6f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[4].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs from (-4e5, 1e5) near the centre out to (-1.1e6, 2.5e5) and is filed
            // under region 2 as path2_0.
            wormholePosition = new Vector3(-1.1e6f, 0.0f, 2.5e5f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(-4.0e5f, 0.0f, 1.0e5f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[2].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs from (-1.1e6, 5.5e5) back in to (-4e5, 4e5) and is filed under region
            // 4 as path4_1.
            wormholePosition = new Vector3(-4.0e5f, 0.0f, 4.0e5f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(-1.1e6f, 0.0f, 5.5e5f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[4].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs straight along X = -1.6e6, from Z = 2.5e5 down to Z = -8.5e5. It is
            // filed under region 4 as path4_2.
            wormholePosition = new Vector3(-1.6e6f, 0.0f, -8.5e5f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(-1.6e6f, 0.0f, 2.5e5f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[4].wormholeEntrances.Add(wormholeEntrance);



            // This is the mirror of the first lane, from (-8e5, -1.25e6) to (-3e5, -1.25e6), filed
            // under region 1 as path1_0.
            wormholePosition = new Vector3(-3.0e5f, 0.0f, -1.25e6f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(-8.0e5f, 0.0f, -1.25e6f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[1].wormholeEntrances.Add(wormholeEntrance);



            // This is the mirror of the region 3 lane, from (-3e5, -1.1e6) to (-8e5, -1.1e6),
            // filed under region 5 as path5_0.
            wormholePosition = new Vector3(-8.0e5f, 0.0f, -1.1e6f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(-3.0e5f, 0.0f, -1.1e6f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[5].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs from (5e5, -1.1e6) to (1.1e6, -8.5e5) and is filed under region 5 as
            // path5_1.
            wormholePosition = new Vector3(1.1e6f, 0.0f, -8.5e5f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(5.0e5f, 0.0f, -1.1e6f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[5].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs from (1.1e6, -1.25e6) to (5e5, -1.5e6) and is filed under region 6 as
            // path6_0.
            wormholePosition = new Vector3(5.0e5f, 0.0f, -1.5e6f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(1.1e6f, 0.0f, -1.25e6f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[6].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs from (4e5, -1e5) near the centre to (1.1e6, -2.5e5). It is the second
            // entry of region 2, so it becomes path2_1.
            wormholePosition = new Vector3(1.1e6f, 0.0f, -2.5e5f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(4.0e5f, 0.0f, -1.0e5f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[2].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs from (1.1e6, -5.5e5) to (4e5, -4e5) and is filed under region 6 as
            // path6_1.
            wormholePosition = new Vector3(4.0e5f, 0.0f, -4.0e5f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(1.1e6f, 0.0f, -5.5e5f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[6].wormholeEntrances.Add(wormholeEntrance);



            // This lane runs along X = +1.6e6 from Z = -2.5e5 up to Z = 8.5e5 and is filed under
            // region 6 as path6_2, the last of the fourteen links.
            wormholePosition = new Vector3(1.6e6f, 0.0f, 8.5e5f);
            wormholeExit = new WormholeExit();
            wormholeExit.wormholePermanent = true;
            wormholeExit.owner = "neutral";
            wormholeExit.alwaysDraws = true;
            wormholeExit.hasExitBeam = false;
            wormholeExit.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(wormholeExit);
            wormholeExit.currentSystem = this;
            objectGrid.AddID(wormholeExit);

            wormholePosition = new Vector3(1.6e6f, 0.0f, -2.5e5f);
            wormholeEntrance = new WormholeEntrance();
            wormholeEntrance.wormholePermanent = true;
            wormholeEntrance.owner = "neutral";
            wormholeEntrance.alwaysDraws = true;
            wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, wormholePosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            wormholeEntrance.wormholeExit = wormholeExit;
            game1.ActiveObjects.Add(wormholeEntrance);
            wormholeEntrance.currentSystem = this;
            objectGrid.AddID(wormholeEntrance);
            extraObjectGrids[6].wormholeEntrances.Add(wormholeEntrance);


            //create triggers for the wormholes
            for (i = 0; i < extraObjectGrids.Count; i++)
            {
                // The inner loop runs once per filed entrance: 1, 1, 2, 2, 3, 2 and 3 times for
                // regions 0 to 6, giving fourteen triggers in total.
                for (j = 0; j < extraObjectGrids[i].wormholeEntrances.Count; j++)
                {
                    // Each trigger carries one TriggerResultTowerDefensePath. The trigger's id
                    // string encodes the region index and the entrance's position in that region's
                    // list.
                    trigger1 = new Trigger();
                    trigger1.idString = "path" + i + "_" + j;
                    trigger2 = new TriggerResultTowerDefensePath();

                    // Each path gets its own enemy-owned ArrowTD marker. The marker is created at
                    // the same fixed position, rotation and size every time and uses the separate
                    // marker id counter.
                    towerDefenseMarker1 = new ArrowTD();
                    towerDefenseMarker1.owner = "enemy";
                    towerDefenseMarker1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(7.5e5f, 0.0f, -7.0e5f), new Vector3(0.0f, -5.497625f, 0.0f), game1.FindNextNewMarkerIndex());
                    towerDefenseMarker1.size = 25.0f;
                    // The marker id is read after Initialize, which is the call that receives the
                    // id from FindNextNewMarkerIndex.
                    trigger2.markerID = towerDefenseMarker1.id;
                    game1.ActiveMarkers.Add(towerDefenseMarker1);

                    // path0 holds half the entrance-to-exit vector. In the first lane it is (3e5 -
                    // 8e5, 0, 0) / 2 = (-2.5e5, 0, 0).
                    path0 = extraObjectGrids[i].wormholeEntrances[j].wormholeExit.position - extraObjectGrids[i].wormholeEntrances[j].position;
                    path0 /= 2.0f;
                    // path1 is the midpoint between entrance and exit, (5.5e5, 0, 1.25e6) in the
                    // first lane. Each Ray here holds a start point in Position and an end point
                    // in the Direction argument, not a unit direction.
                    path1 = path0 + extraObjectGrids[i].wormholeEntrances[j].position;
                    trigger2.initialPath.Add(new Ray(extraObjectGrids[i].wormholeEntrances[j].position, path1));

                    // path0 becomes a 50000-unit step along the lane, so path2 sits 50000 short of
                    // the exit. In the first lane this gives (-50000, 0, 0) and (3.5e5, 0,
                    // 1.25e6). The entrance and exit must not coincide, because normalising a zero
                    // vector yields non-finite components.
                    path2 = extraObjectGrids[i].wormholeEntrances[j].wormholeExit.position;
                    path0.Normalize();
                    path0 *= 50000.0f;
                    path2 -= path0;

                    // The rays are added in travel order: entrance to midpoint, then midpoint to
                    // the point just before the exit, then a final segment from that point.
                    trigger2.initialPath.Add(new Ray(path1, path2));
                    trigger2.initialPath.Add(new Ray(path2, extraObjectGrids[i].wormholeEntrances[j].wormholeExit.position - path0));

                    trigger1.results.Add(trigger2);
                    // The trigger is only stored on game1.level1, so level1 must already exist
                    // when this method runs.
                    game1.level1.triggers.Add(trigger1);
                }
            }



            // The sun sits 1.5e8 units away. That distance also scales the sun's drawn size and,
            // through systemSizeCoeff, the light levels.
            distanceToSun = 1.50e8f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5.0e9f / distanceToSun, 0);

            // The direction is normalised so the sun lies exactly distanceToSun away; the raw
            // vector's length is about 0.945. The size argument is 5e9 × 2000 / 1.5e8, which is
            // about 66667. This object replaces the Sun assigned just above.
            Vector3 temp21 = new Vector3(0.8f, 0.05f, -0.5f);
            temp21.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * temp21, 5.0e9f * (2000.0f / distanceToSun), 0);

            // The system's full width is compared with a tenth of the sun distance, and the result
            // is capped at 1. For example, a systemWidth of 3.75e6 gives 7.5e6 / 1.5e7 = 0.5.
            float systemSizeCoeff = systemWidth * 2 / (distanceToSun * 0.1f);
            if (systemSizeCoeff > 1.0f)
            {
                systemSizeCoeff = 1.0f;
            }

            // Light grows linearly with the coefficient on top of a fixed base. At 0.5,
            // systemLight is (0.4825, 0.46, 0.3875) and systemLightA is 0.15; at the cap of 1 they
            // reach (0.745, 0.71, 0.575) and 0.2.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * systemSizeCoeff + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * systemSizeCoeff + new Vector3(0.1f, 0.1f, 0.1f);

            int q;
            // Every player whose factionName is not "neutral", observers included, starts at tech
            // level 1.
            for (q = 0; q < game1.level1.players.Count; q++)
            {
                if (game1.level1.players[q].factionName != "neutral")
                {
                    game1.level1.players[q].techLevel = 1;
                }
            }

            Random random1 = new Random(game1.RandomSeed());

            Moon moon1 = new Moon();

            // Four moons are placed: two size-40 moons at the centres of regions 4 and 6, and two
            // size-50 moons at (±1.4e6, ±1.1e6). Each is owned by the owner argument and is also
            // added to celestialBodies.
            moon1 = new Moon();
            moon1.planetType = 0;
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.01f;
            moon1.size = 40.0f;
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-1.6e6f, 0.0f, 7.5e5f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            moon1.objectName = "moon 1";
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            celestialBodies.Add(moon1);

            moon1 = new Moon();
            moon1.planetType = 0;
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.01f;
            moon1.size = 40.0f;
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1.6e6f, 0.0f, -7.5e5f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            moon1.objectName = "moon 2";
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            celestialBodies.Add(moon1);



            moon1 = new Moon();
            moon1.planetType = 0;
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.01f;
            moon1.size = 50.0f;
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1.4e6f, 0.0f, 1.1e6f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            moon1.objectName = "moon 3";
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            celestialBodies.Add(moon1);

            moon1 = new Moon();
            moon1.planetType = 0;
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.01f;
            moon1.size = 50.0f;
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-1.4e6f, 0.0f, -1.1e6f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            moon1.objectName = "moon 4";
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            celestialBodies.Add(moon1);


            // Three scrap belts are stacked around each large corner, 35000 below the plane, with
            // X centres shifted to 1.5e6, 1.575e6 and 1.55e6. Only the third argument changes
            // between them (0.005, 0.01 and 0.02), and every call is repeated at the mirrored
            // point.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.005f, 1.0f, new Vector3(1.5e6f, -35000.0f, 1.5e6f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.005f, 1.0f, new Vector3(-1.5e6f, -35000.0f, -1.5e6f), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.01f, 1.0f, new Vector3(1.575e6f, -35000.0f, 1.5e6f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.01f, 1.0f, new Vector3(-1.575e6f, -35000.0f, -1.5e6f), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.02f, 1.0f, new Vector3(1.55e6f, -35000.0f, 1.5e6f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.02f, 1.0f, new Vector3(-1.55e6f, -35000.0f, -1.5e6f), this);

            ScrapSpawner scrapSpawner;
            Vector3 spawnerPosition;
            int y;
            // This loop body runs exactly once (y goes from 0 to 0) and places one neutral scrap
            // spawner at the (+1.5e6, +1.5e6) corner, 35000 below the plane.
            for (y = 0; y < 1; y++)
            {
                spawnerPosition = new Vector3(1.5e6f, -35000.0f, 1.5e6f);

                scrapSpawner = new ScrapSpawner();
                scrapSpawner.owner = "neutral";
                scrapSpawner.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnerPosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
                // These spawner settings are shared by all three spawners in this method: scan
                // range 200000, value threshold 5e5, scan and spawn timers of 10, and 3 scrap per
                // spawn.
                scrapSpawner.scrapScanRange = 200000.0f;
                scrapSpawner.scrapValueThreshold = 100000.0f * 5.0f;
                scrapSpawner.scrapScanTimerMax = 10.0f;
                scrapSpawner.scrapSpawnTimerMax = 10.0f;
                scrapSpawner.numScrapToSpawn = 3;
                game1.ActiveObjects.Add(scrapSpawner);
                scrapSpawner.currentSystem = this;
                objectGrid.AddID(scrapSpawner);
            }

            // This mirrored single pass places the second spawner at (-1.5e6, -1.5e6).
            for (y = 0; y < 1; y++)
            {
                spawnerPosition = new Vector3(-1.5e6f, -35000.0f, -1.5e6f);

                scrapSpawner = new ScrapSpawner();
                scrapSpawner.owner = "neutral";
                scrapSpawner.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnerPosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
                scrapSpawner.scrapScanRange = 200000.0f;
                scrapSpawner.scrapValueThreshold = 100000.0f * 5.0f;
                scrapSpawner.scrapScanTimerMax = 10.0f;
                scrapSpawner.scrapSpawnTimerMax = 10.0f;
                scrapSpawner.numScrapToSpawn = 3;
                game1.ActiveObjects.Add(scrapSpawner);
                scrapSpawner.currentSystem = this;
                objectGrid.AddID(scrapSpawner);
            }

            // A wider belt sits under the centre of region 3, with a neutral CapScrapTurret
            // directly above it at Y = 0. The turret starts fully built and mines at rate 0.1.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000.0f, 125000, 0.02f, 1.0f, new Vector3(-1.0e5f, -35000.0f, 1.5e6f), this);

            CapScrapTurret capScrapTurret = new CapScrapTurret();
            capScrapTurret.owner = "neutral";
            capScrapTurret.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-1.0e5f, 0.0f, 1.5e6f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            capScrapTurret.percentBuilt = 100.0f;
            capScrapTurret.alwaysDraws = true;
            capScrapTurret.miningRate = 0.1f;
            game1.ActiveObjects.Add(capScrapTurret);
            capScrapTurret.currentSystem = this;
            objectGrid.AddID(capScrapTurret);

            // This mirrors the region 3 belt and turret at the centre of region 5.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(150000.0f, 125000, 0.02f, 1.0f, new Vector3(1.0e5f, -35000.0f, -1.5e6f), this);

            capScrapTurret = new CapScrapTurret();
            capScrapTurret.owner = "neutral";
            capScrapTurret.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1.0e5f, 0.0f, -1.5e6f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            capScrapTurret.percentBuilt = 100.0f;
            capScrapTurret.alwaysDraws = true;
            capScrapTurret.miningRate = 0.1f;
            game1.ActiveObjects.Add(capScrapTurret);
            capScrapTurret.currentSystem = this;
            objectGrid.AddID(capScrapTurret);

            // Two belts share the origin, differing in their first two arguments. The central
            // turret above them does not set miningRate, so it keeps whatever CapScrapTurret uses
            // by default.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(175000.0f, 125000, 0.01f, 1.0f, new Vector3(0.0f, -35000.0f, 0.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(75000.0f, 75000, 0.01f, 1.0f, new Vector3(0.0f, -35000.0f, 0.0f), this);

            capScrapTurret = new CapScrapTurret();
            capScrapTurret.owner = "neutral";
            capScrapTurret.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            capScrapTurret.percentBuilt = 100.0f;
            capScrapTurret.alwaysDraws = true;
            game1.ActiveObjects.Add(capScrapTurret);
            capScrapTurret.currentSystem = this;
            objectGrid.AddID(capScrapTurret);

            // The central spawner uses the same settings as the two corner spawners, at the same
            // depth of -35000.
            Vector3 centralSpawnerPosition = new Vector3(0.0f, -35000.0f, 0.0f);
            ScrapSpawner scrapSpawner2 = new ScrapSpawner();
            scrapSpawner2.owner = "neutral";
            scrapSpawner2.Initialize(game1, game1.Content, game1.GraphicsDevice, centralSpawnerPosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
            scrapSpawner2.scrapScanRange = 200000.0f;
            scrapSpawner2.scrapValueThreshold = 100000.0f * 5.0f;
            scrapSpawner2.scrapScanTimerMax = 10.0f;
            scrapSpawner2.scrapSpawnTimerMax = 10.0f;
            scrapSpawner2.numScrapToSpawn = 3;
            game1.ActiveObjects.Add(scrapSpawner2);
            scrapSpawner2.currentSystem = this;
            objectGrid.AddID(scrapSpawner2);

            Vector3 lookAlt;
            // This camera target is the fallback: it survives only if no player passes the faction
            // filter in the loop below.
            lookAlt = new Vector3(1.25e6f, 0.0f, 0.0f);
            systemGame.lookAtPoint = lookAlt;

            // Start angles begin at a quarter turn and are stepped forward before each eligible
            // player is placed, so the first player never uses π/4 itself.
            float startAngle = (float)(Math.PI / 4.0);

            // Slots count every player except an observer at index 1; observers at any other index
            // are still counted.
            int numSlots = game1.level1.players.Count;
            for (q = 0; q < game1.level1.players.Count; q++)
            {
                if (game1.level1.players[q].factionType == "observer" && q == 1)
                {
                    numSlots--;
                }
            }

            int kj = 0;
            // Players that are neither "neutral" nor observers each get starting units. The angle
            // step is 2π / (numSlots − 1), and the guard skips the step when numSlots is 1 to
            // avoid dividing by zero. With three slots the step is π, so the first two eligible
            // players get 5π/4 and 9π/4.
            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                if (game1.level1.players[k].factionName != "neutral" && game1.level1.players[k].factionType != "observer")
                {
                    if (numSlots - 1 != 0)
                    {
                        startAngle += MathHelper.TwoPi / (numSlots - 1);
                    }
                    // The first eligible player starts at the region 0 corner and sets the camera
                    // there. Every later eligible player, including a third or fourth, starts at
                    // the region 1 corner.
                    if (kj == 0)
                    {
                        lookAlt.X = 1.6e6f;
                        lookAlt.Y = 0.0f;
                        lookAlt.Z = 1.6e6f;
                        systemGame.lookAtPoint = lookAlt;
                    }
                    else
                    {
                        lookAlt.X = -1.6e6f;
                        lookAlt.Y = 0.0f;
                        lookAlt.Z = -1.6e6f;
                    }
                    kj++;
                    // A "player" faction moves the camera to its own start corner, overriding the
                    // first-player default. If several such players exist, the last one wins.
                    if (game1.level1.players[k].factionName == "player")
                    {
                        systemGame.lookAtPoint = lookAlt;
                    }
                    AddStartingUnits(game1.level1.players[k], lookAlt, startAngle);
                }
                lookAlt += new Vector3(1.0e5f, 0.0f, 0.0f);
            }
        }
    }
}
