/*
 * Sets up a campaign map in this solar system. It adds three extra rectangular regions, each
 * backed by an object quadtree, an object grid quadtree and an object grid, then links them with
 * permanent neutral wormhole pairs. Each wormhole entrance is filed under one region's object
 * grid, and a later loop walks those lists to build one trigger per entrance, carrying a marker
 * and a path from the entrance toward its exit. Lighting, tech levels, nebulae, a scrap belt,
 * neutral scrap sites, two enemy2 frigate groups and each active player's fleet follow. Regions
 * must exist before the wormholes, because entrances are stored through extraObjectGrids[0] to
 * [2].
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        #region campaign setup (using Skirmish type)

        /// <summary>
        /// Reads game1.level1.players for tech and fleet placement, so those must be filled before
        /// the call. Every object it creates goes through the same steps: Initialize with a fresh
        /// index from FindNextNewIndex, add to game1.ActiveObjects, set currentSystem to this
        /// system, then register with this.objectGrid through AddID.
        /// </summary>
        public void InitCampaignSkirmishWreckersBoss1(Game1 game1, string owner)
        {

            //start w/ fog of war off
            game1.fogOfWarOn = false;

            //real system 
            {

                // Working values reused by all three region blocks. Each block assigns them again
                // before use, so nothing carries over from one region to the next.
                Vector3 tempOffset;
                int tempWidth;
                int tempLength;

                ObjectQuadTree tempOQT;
                ObjectGridQuadTree tempOGQT;
                ObjectGrid tempOG;

                #region first grid
                // First region: offset (1500000, 0, 0), width 1500000 and length 4000000, so the
                // quadtrees below receive halves of 750000 and 2000000.
                tempOffset = new Vector3(1500000, 0, 0);
                tempWidth = 1500000;
                tempLength = 5000000 - 1000000;

                //oq tree
                tempOQT = new ObjectQuadTree();
                // All three structures of a region get the same offset so their coordinates line
                // up. The object quadtree goes into extraObjectQuadTrees in the same order as the
                // other two lists.
                tempOQT.Init(game1.Content, tempWidth / 2, tempLength / 2, tempOffset, null);
                this.extraObjectQuadTrees.Add(tempOQT);

                //ogqt
                tempOGQT = new ObjectGridQuadTree();
                tempOGQT.globalOffset = tempOffset;

                // extraIndex 0 equals this grid quadtree's list position only if
                // extraObjectGridQuadTrees is empty on entry. The wormhole and trigger code below
                // also treats this region as extraObjectGrids[0].
                tempOGQT.extraIndex = 0;

                tempOGQT.Init(game1, game1.Content, tempWidth / 2, tempLength / 2, tempOffset, null);
                // SetupTree runs after Init and uses the same counts (16, 16) that this region's
                // ObjectGrid gets in Initialize below. Each region keeps these pairs identical.
                tempOGQT.SetupTree(game1, 16, 16, tempWidth, tempLength);
                this.extraObjectGridQuadTrees.Add(tempOGQT);

                //og
                tempOG = new ObjectGrid();

                tempOG.offsetPosition = tempOffset;
                // offsetPosition and OGSystemID are set before Initialize, so the grid is already
                // placed and tied to this system's systemID when it is initialized.
                tempOG.OGSystemID = this.systemID;

                tempOG.extraIndex = 0;

                tempOG.Initialize(game1, 16, 16, tempWidth, tempLength);
                this.extraObjectGrids.Add(tempOG);
                #endregion

                #region second grid
                // Second region: a square 2500000 on each side at offset (-1000000, 0, -750000),
                // so the halves passed below are 1250000 each. The scrap belt and the two frigate
                // groups later in the method sit at this same x and z.
                tempOffset = new Vector3(-1000000, 0, -750000);
                tempWidth = 2500000;
                tempLength = 2500000;

                //oq tree
                tempOQT = new ObjectQuadTree();
                tempOQT.Init(game1.Content, tempWidth / 2, tempLength / 2, tempOffset, null);
                this.extraObjectQuadTrees.Add(tempOQT);

                //ogqt
                tempOGQT = new ObjectGridQuadTree();
                tempOGQT.globalOffset = tempOffset;

                // Index 1 must match the second position in both extra lists, because the wormhole
                // blocks add entrances to extraObjectGrids[1] by that index.
                tempOGQT.extraIndex = 1;

                tempOGQT.Init(game1, game1.Content, tempWidth / 2, tempLength / 2, tempOffset, null);
                tempOGQT.SetupTree(game1, 16, 16, tempWidth, tempLength);
                this.extraObjectGridQuadTrees.Add(tempOGQT);

                //og
                tempOG = new ObjectGrid();

                tempOG.offsetPosition = tempOffset;
                tempOG.OGSystemID = this.systemID;

                tempOG.extraIndex = 1;

                tempOG.Initialize(game1, 16, 16, tempWidth, tempLength);
                this.extraObjectGrids.Add(tempOG);
                #endregion

                #region third grid

                // Third region: 2400000 by 1200000 at offset (-950000, 0, 1450000). It is the only
                // one split 16 by 8, and width divided by 16 and length divided by 8 both give
                // 150000. The same 16 by 8 pair is repeated in this region's ObjectGrid Initialize
                // call.
                tempOffset = new Vector3(-950000, 0, 1450000);
                tempWidth = 2400000;
                tempLength = 1200000;

                //oq tree
                tempOQT = new ObjectQuadTree();
                tempOQT.Init(game1.Content, tempWidth / 2, tempLength / 2, tempOffset, null);
                this.extraObjectQuadTrees.Add(tempOQT);

                //ogqt
                tempOGQT = new ObjectGridQuadTree();
                tempOGQT.globalOffset = tempOffset;

                tempOGQT.extraIndex = 2;

                tempOGQT.Init(game1, game1.Content, tempWidth / 2, tempLength / 2, tempOffset, null);
                tempOGQT.SetupTree(game1, 16, 8, tempWidth, tempLength);
                this.extraObjectGridQuadTrees.Add(tempOGQT);

                //og

                tempOG = new ObjectGrid();

                tempOG.offsetPosition = tempOffset;
                tempOG.OGSystemID = this.systemID;

                tempOG.extraIndex = 2;

                tempOG.Initialize(game1, 16, 8, tempWidth, tempLength);
                this.extraObjectGrids.Add(tempOG);
                #endregion




                #region wormholes

                //to first
                {
                    // First pair: the WormholeExit is initialized at the point held in
                    // tempEntrance (x 170000) and the WormholeEntrance at the point held in
                    // tempExit (x 840000), both at z -600000. The path built later therefore runs
                    // from x 840000 toward x 170000.
                    Vector3 tempEntrance = new Vector3(170000, 0, -600000);
                    Vector3 tempExit = new Vector3(840000, 0, -600000);

                    WormholeEntrance tempWE = new WormholeEntrance();
                    WormholeExit tempWX = new WormholeExit();

                    // The exit is configured and initialized before the entrance, so it is
                    // complete when the entrance links to it. hasExitBeam is turned off only on
                    // exits.
                    tempWX.wormholePermanent = true;
                    tempWX.owner = "neutral";
                    tempWX.alwaysDraws = true;
                    tempWX.hasExitBeam = false;
                    // The rotation (0, 1.57075, 0), used for every object in this method, is close
                    // to half of pi on the Y component.
                    tempWX.Initialize(game1, game1.Content, game1.GraphicsDevice, tempEntrance, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    game1.ActiveObjects.Add(tempWX);
                    tempWX.currentSystem = this;
                    // AddID registers the wormhole with this system's main objectGrid. The region
                    // grid receives the entrance only through its wormholeEntrances list, further
                    // down.
                    this.objectGrid.AddID(tempWX);

                    tempWE.wormholePermanent = true;
                    tempWE.owner = "neutral";
                    tempWE.alwaysDraws = true;
                    tempWE.Initialize(game1, game1.Content, game1.GraphicsDevice, tempExit, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    // This link is required: the trigger loop reads wormholeExit.position for
                    // every filed entrance.
                    tempWE.wormholeExit = tempWX;
                    game1.ActiveObjects.Add(tempWE);
                    tempWE.currentSystem = this;
                    this.objectGrid.AddID(tempWE);

                    // Filing the entrance under region 0 decides its trigger id. As the only
                    // entrance in that list, it becomes path0_0.
                    this.extraObjectGrids[0].wormholeEntrances.Add(tempWE);


                    // Second pair at z -900000 runs the other way, with the exit at x 840000 and
                    // the entrance at x 170000. Its entrance is filed under region 1.
                    Vector3 tempEntrance2 = new Vector3(170000, 0, -900000);
                    Vector3 tempExit2 = new Vector3(840000, 0, -900000);

                    WormholeEntrance tempWE2 = new WormholeEntrance();
                    WormholeExit tempWX2 = new WormholeExit();

                    tempWX2.wormholePermanent = true;
                    tempWX2.owner = "neutral";
                    tempWX2.alwaysDraws = true;
                    tempWX2.hasExitBeam = false;
                    tempWX2.Initialize(game1, game1.Content, game1.GraphicsDevice, tempExit2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    game1.ActiveObjects.Add(tempWX2);
                    tempWX2.currentSystem = this;
                    this.objectGrid.AddID(tempWX2);

                    tempWE2.wormholePermanent = true;
                    tempWE2.owner = "neutral";
                    tempWE2.alwaysDraws = true;
                    tempWE2.Initialize(game1, game1.Content, game1.GraphicsDevice, tempEntrance2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    tempWE2.wormholeExit = tempWX2;
                    game1.ActiveObjects.Add(tempWE2);
                    tempWE2.currentSystem = this;
                    this.objectGrid.AddID(tempWE2);

                    // This is the first entrance in region 1's list, so its trigger id is path1_0.
                    this.extraObjectGrids[1].wormholeEntrances.Add(tempWE2);





                }
              

                //to second
                {
                    // Third pair, along x -800000: the exit sits at z 950000 (held in
                    // tempEntrance) and the entrance at z 400000 (held in tempExit).
                    Vector3 tempEntrance = new Vector3(-800000, 0, 950000);
                    Vector3 tempExit = new Vector3(-800000, 0, 400000);

                    WormholeEntrance tempWE = new WormholeEntrance();
                    WormholeExit tempWX = new WormholeExit();

                    tempWX.wormholePermanent = true;
                    tempWX.owner = "neutral";
                    tempWX.alwaysDraws = true;
                    tempWX.hasExitBeam = false;
                    tempWX.Initialize(game1, game1.Content, game1.GraphicsDevice, tempEntrance, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    game1.ActiveObjects.Add(tempWX);
                    tempWX.currentSystem = this;
                    this.objectGrid.AddID(tempWX);

                    tempWE.wormholePermanent = true;
                    tempWE.owner = "neutral";
                    tempWE.alwaysDraws = true;
                    tempWE.Initialize(game1, game1.Content, game1.GraphicsDevice, tempExit, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    tempWE.wormholeExit = tempWX;
                    game1.ActiveObjects.Add(tempWE);
                    tempWE.currentSystem = this;
                    this.objectGrid.AddID(tempWE);

                    // Added to region 1 after the entrance from the earlier block, so it is index
                    // 1 there and becomes path1_1.
                    this.extraObjectGrids[1].wormholeEntrances.Add(tempWE);


                    // Fourth pair, along x -1000000, runs back the other way: entrance at z
                    // 950000, exit at z 400000. It is filed under region 2 as path2_0.
                    Vector3 tempEntrance2 = new Vector3(-1000000, 0, 950000);
                    Vector3 tempExit2 = new Vector3(-1000000, 0, 400000);

                    WormholeEntrance tempWE2 = new WormholeEntrance();
                    WormholeExit tempWX2 = new WormholeExit();

                    tempWX2.wormholePermanent = true;
                    tempWX2.owner = "neutral";
                    tempWX2.alwaysDraws = true;
                    tempWX2.hasExitBeam = false;
                    tempWX2.Initialize(game1, game1.Content, game1.GraphicsDevice, tempExit2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    game1.ActiveObjects.Add(tempWX2);
                    tempWX2.currentSystem = this;
                    this.objectGrid.AddID(tempWX2);

                    tempWE2.wormholePermanent = true;
                    tempWE2.owner = "neutral";
                    tempWE2.alwaysDraws = true;
                    tempWE2.Initialize(game1, game1.Content, game1.GraphicsDevice, tempEntrance2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    tempWE2.wormholeExit = tempWX2;
                    game1.ActiveObjects.Add(tempWE2);
                    tempWE2.currentSystem = this;
                    this.objectGrid.AddID(tempWE2);

                    this.extraObjectGrids[2].wormholeEntrances.Add(tempWE2);






                }


                #endregion


                //add lots of wormholes triggers 
                for (int j = 0; j < this.extraObjectGrids.Count; j++)
                {
                    // Builds one trigger per filed entrance, in list order. With the four
                    // entrances above this yields path0_0, path1_0, path1_1 and path2_0. A region
                    // with no entrances adds nothing, and each id records which region and list
                    // position it came from.
                    for (int k = 0; k < this.extraObjectGrids[j].wormholeEntrances.Count; k++)
                    {
                        Trigger tempTrigger = new Trigger();
                        tempTrigger.idString = "path" + j.ToString() + "_" + k.ToString();

                        TriggerResultTowerDefensePath tempResult = new TriggerResultTowerDefensePath();
                        // Each trigger gets its own enemy-owned ArrowTD marker. All of them start
                        // at the same point (750000, 0, -700000) with the same rotation.
                        ArrowTD tempMarker = new ArrowTD();

                        tempMarker.owner = "enemy";

                        tempMarker.Initialize(game1, game1.Content, game1.GraphicsDevice,
                            new Vector3(750000, 0, -700000), new Vector3(0, -5.497625f, 0), game1.FindNextNewMarkerIndex());

                        // size is assigned after Initialize, so this value replaces any size
                        // Initialize set.
                        tempMarker.size = 25;

                        // The id is read after Initialize, which received it from
                        // FindNextNewMarkerIndex. markerID therefore matches the marker added to
                        // ActiveMarkers.
                        tempResult.markerID = tempMarker.id;

                        game1.ActiveMarkers.Add(tempMarker);

                        // Each Ray below holds a start point in Position and an end point in
                        // Direction. Segment one runs from the entrance to the midpoint. For
                        // path0_0, entrance (840000, 0, -600000) and exit (170000, 0, -600000)
                        // give a half vector of (-335000, 0, 0) and a midpoint of (505000, 0,
                        // -600000).
                        Vector3 tempLine = this.extraObjectGrids[j].wormholeEntrances[k].wormholeExit.position - this.extraObjectGrids[j].wormholeEntrances[k].position;
                        tempLine /= 2;

                        Vector3 tempDiv = tempLine + this.extraObjectGrids[j].wormholeEntrances[k].position;

                        tempResult.initialPath.Add(new Ray(this.extraObjectGrids[j].wormholeEntrances[k].position, tempDiv));

                        Vector3 tempLine2 = this.extraObjectGrids[j].wormholeEntrances[k].wormholeExit.position;
                        // tempLine becomes a step 50000 long along the entrance-to-exit direction,
                        // and tempLine2 becomes the point that far before the exit; for path0_0
                        // that is (220000, 0, -600000). Entrance and exit must differ, since a
                        // zero vector has no direction to normalize.
                        tempLine.Normalize();
                        tempLine *= 50000;

                        tempLine2 -= tempLine;

                        // Segment two runs from the midpoint to the point 50000 short of the exit.
                        tempResult.initialPath.Add(new Ray(tempDiv, tempLine2));

                        tempResult.initialPath.Add(new Ray(tempLine2, this.extraObjectGrids[j].wormholeEntrances[k].wormholeExit.position - tempLine));

                        tempTrigger.results.Add(tempResult);

                        // Triggers go into game1.level1.triggers, the same level object whose
                        // players are read further down.
                        game1.level1.triggers.Add(tempTrigger);
                    }
                }




                

                #region sun

                //the sun
                distanceToSun = 1.5e8f;

                Sun = new SunBillboardEffect();
                Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5e9f / distanceToSun, 0);

                //set up skybox too
                Vector3 tempVec = new Vector3(0.8f, 0.05f, -0.5f);
                // Normalizing (0.8, 0.05, -0.5), whose raw length is about 0.945, puts this sun
                // exactly distanceToSun from the origin.
                tempVec.Normalize();
                Sun = new SunBillboardEffect();
                // Size here is 5e9 * (2000 / 1.5e8), about 66667.
                Sun.Initialize(game1, distanceToSun * tempVec, 5e9f * (2000f / distanceToSun), 0);
                #endregion

                //scale ambient light
                float tempMod = systemWidth * 2 / (distanceToSun * 0.1f);
                // tempMod compares twice the system width with a tenth of the sun distance and is
                // capped at 1. For example, a systemWidth of 3000000 gives 6000000 / 15000000 =
                // 0.4, so systemLight is about (0.43, 0.41, 0.35) and systemLightA is 0.14 on each
                // channel. At the cap they reach (0.745, 0.71, 0.575) and 0.2.
                if (tempMod > 1)
                {
                    tempMod = 1;
                }
                systemLight = new Vector3(1.05f / 2, 1.0f / 2, 0.75f / 2) * tempMod
                    + new Vector3(0.22f, 0.21f, 0.2f);

                systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * tempMod
                    + new Vector3(0.1f, 0.1f, 0.1f);


                //push techs
                for (int i = 0; i < game1.level1.players.Count; i++)
                {
                    // Every player whose faction is not named neutral, observers included, is set
                    // to tech level 1.
                    if (game1.level1.players[i].factionName != "neutral")
                    {
                        game1.level1.players[i].techLevel = 1;
    
                    }
                }

                // Two positions, z 0 and z 600000 relative to the offset, give (-150000, -250000,
                // -300000) and (-150000, -250000, 300000). Each position gets two clusters with
                // identical arguments.
                for (int i = 0; i < 1; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {

                        Vector3 tempNebulaOffset = new Vector3(0, -250000, -300000);
                        Vector3 tempDiv = new Vector3(300000 * i - 150000, 0, 600000 * j);
                        this.BackgroundPlane2.AddNebulaCluster(
                            this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice,
                            tempNebulaOffset + tempDiv,
                            new Vector3(0, 0, 0),
                            new Vector3(600000, 100000, 600000),
                            new Vector2(7000, 7500),
                            6,
                            1.0f,
                            0);
                        this.BackgroundPlane2.AddNebulaCluster(
                            this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice,
                            tempNebulaOffset + tempDiv,
                            new Vector3(0, 0, 0),
                            new Vector3(600000, 100000, 600000),
                            new Vector2(7000, 7500),
                            6,
                            1.0f,
                            0);

                    }
                }
                for (int i = 0; i < 0; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {

                        Vector3 tempNebulaOffset = new Vector3(0, -50000, -300000);
                        Vector3 tempDiv = new Vector3(300000 * i, 0, 300000 * j);
                        this.BackgroundPlane2.AddNebulaCluster(
                            this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice,
                            tempNebulaOffset + tempDiv,
                            new Vector3(0, 0, 0),
                            new Vector3(100000, 50000, 100000),
                            new Vector2(3000, 3500),
                            6,
                            1.0f,
                            2);



                    }
                }


                // A single pass places one cluster pair at (850000, -450000, -200000). The two
                // calls differ only in the last argument, 2 then 0.
                for (int i = 0; i < 1; i++)
                {
                    for (int j = 0; j < 1; j++)
                    {

                        Vector3 tempNebulaOffset = new Vector3(1000000, -450000, -200000);
                        Vector3 tempDiv = new Vector3(300000 * i - 150000, 0, 0);
                        this.BackgroundPlane2.AddNebulaCluster(
                            this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice,
                            tempNebulaOffset + tempDiv,
                            new Vector3(0, 0, 0),
                            new Vector3(600000, 100000, 600000),
                            new Vector2(7000, 7500),
                            6,
                            1.0f,
                            2);
                        
                        this.BackgroundPlane2.AddNebulaCluster(
                            this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice,
                            tempNebulaOffset + tempDiv,
                            new Vector3(0, 0, 0),
                            new Vector3(600000, 100000, 600000),
                            new Vector2(7000, 7500),
                            6,
                            1.0f,
                            0);




                    }
                }

                // The same pair mirrored in x and z, at (-1150000, -450000, 200000).
                for (int i = 0; i < 1; i++)
                {
                    for (int j = 0; j < 1; j++)
                    {

                        Vector3 tempNebulaOffset = new Vector3(-1000000, -450000, 200000);
                        Vector3 tempDiv = new Vector3(300000 * i - 150000, 0, 0);
                        this.BackgroundPlane2.AddNebulaCluster(
                            this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice,
                            tempNebulaOffset + tempDiv,
                            new Vector3(0, 0, 0),
                            new Vector3(600000, 100000, 600000),
                            new Vector2(7000, 7500),
                            6,
                            1.0f,
                            2);

                        this.BackgroundPlane2.AddNebulaCluster(
                            this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice,
                            tempNebulaOffset + tempDiv,
                            new Vector3(0, 0, 0),
                            new Vector3(600000, 100000, 600000),
                            new Vector2(7000, 7500),
                            6,
                            1.0f,
                            0);




                    }
                }



                // The scrap belt is centered at x -1000000, z -750000, the same x and z as the
                // second region's offset. It is lowered to y -35000, like the scrap sites below.
                systemGame.level1.asteroidGenerator.CreateScrapBelt(1000000, 150000, 0.05f, 1f, new Vector3(-1000000, -35000, -750000), this);



                //scrap piles
                for (int i = 0; i < 1; i++)
                {
                    Vector3 tempPos;
                    ScrapSpawner tempSS;
                    CapScrapTurret tempST;

                    // First scrap site: a neutral spawner and a fully built turret 100000 apart on
                    // x, at z 1450000, which is the third region's z offset.
                    tempPos = new Vector3(-200000, -35000, 1450000);
                    tempSS = new ScrapSpawner();
                    tempSS.owner = "neutral";
                    tempSS.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        tempPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    // Scan and spawn settings are assigned after Initialize, so these values are
                    // the ones in effect. All three sites use the same five values.
                    tempSS.scrapScanRange = 200000;
                    tempSS.scrapValueThreshold = 500000;
                    tempSS.scrapScanTimerMax = 10;
                    tempSS.scrapSpawnTimerMax = 10;
                    tempSS.numScrapToSpawn = 3;

                    game1.ActiveObjects.Add(tempSS);
                    tempSS.currentSystem = this;
                    this.objectGrid.AddID(tempSS);


                    tempPos = new Vector3(-300000, -35000, 1450000);
                    tempST = new CapScrapTurret();
                    tempST.owner = "neutral";
                    tempST.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        tempPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    // percentBuilt is set to 100 after Initialize, so the turret starts complete.
                    tempST.percentBuilt = 100;

                    game1.ActiveObjects.Add(tempST);
                    tempST.currentSystem = this;
                    this.objectGrid.AddID(tempST);

                }

                for (int i = 0; i < 1; i++)
                {
                    Vector3 tempPos;
                    ScrapSpawner tempSS;
                    CapScrapTurret tempST;

                    // Second site mirrors the first along x: spawner at x -1700000, turret at x
                    // -1600000.
                    tempPos = new Vector3(-1700000, -35000, 1450000);
                    tempSS = new ScrapSpawner();
                    tempSS.owner = "neutral";
                    tempSS.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        tempPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    tempSS.scrapScanRange = 200000;
                    tempSS.scrapValueThreshold = 500000;
                    tempSS.scrapScanTimerMax = 10;
                    tempSS.scrapSpawnTimerMax = 10;
                    tempSS.numScrapToSpawn = 3;

                    game1.ActiveObjects.Add(tempSS);
                    tempSS.currentSystem = this;
                    this.objectGrid.AddID(tempSS);


                    tempPos = new Vector3(-1600000, -35000, 1450000);
                    tempST = new CapScrapTurret();
                    tempST.owner = "neutral";
                    tempST.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        tempPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    tempST.percentBuilt = 100;

                    game1.ActiveObjects.Add(tempST);
                    tempST.currentSystem = this;
                    this.objectGrid.AddID(tempST);

                }

                for (int i = 0; i < 1; i++)
                {
                    Vector3 tempPos;
                    ScrapSpawner tempSS;
                    CapScrapTurret tempST;

                    // Third site sits at z -1450000. Here the turret is offset from the spawner on
                    // both axes, by 100000 on x and on z.
                    tempPos = new Vector3(1700000, -35000, -1450000);
                    tempSS = new ScrapSpawner();
                    tempSS.owner = "neutral";
                    tempSS.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        tempPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    tempSS.scrapScanRange = 200000;
                    tempSS.scrapValueThreshold = 500000;
                    tempSS.scrapScanTimerMax = 10;
                    tempSS.scrapSpawnTimerMax = 10;
                    tempSS.numScrapToSpawn = 3;

                    game1.ActiveObjects.Add(tempSS);
                    tempSS.currentSystem = this;
                    this.objectGrid.AddID(tempSS);


                    tempPos = new Vector3(1600000, -35000, -1350000);
                    tempST = new CapScrapTurret();
                    tempST.owner = "neutral";
                    tempST.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        tempPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    tempST.percentBuilt = 100;

                    game1.ActiveObjects.Add(tempST);
                    tempST.currentSystem = this;
                    this.objectGrid.AddID(tempST);

                }



                for (int i = 0; i < 1; i++)
                {
                    Vector3 tempPos;
                    Frigate1Group tempF1;

                    // Two enemy2 frigate groups 60000 apart on z, at -780000 and -720000, on
                    // either side of the second region's z offset of -750000.
                    tempPos = new Vector3(-1000000, 0, -780000);
                    tempF1 = new Frigate1Group();
                    tempF1.owner = "enemy2";
                    tempF1.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        tempPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    game1.ActiveObjects.Add(tempF1);
                    tempF1.currentSystem = this;
                    this.objectGrid.AddID(tempF1);
                }

                for (int i = 0; i < 1; i++)
                {
                    Vector3 tempPos;
                    Frigate1Group tempF1;

                    tempPos = new Vector3(-1000000, 0, -720000);
                    tempF1 = new Frigate1Group();
                    tempF1.owner = "enemy2";
                    tempF1.Initialize(game1, game1.Content, game1.GraphicsDevice,
                        tempPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    game1.ActiveObjects.Add(tempF1);
                    tempF1.currentSystem = this;
                    this.objectGrid.AddID(tempF1);
                }


                //place starting units
                Vector3 tempCenterPos = new Vector3(1250000, 0, 0);

                // Fallback camera target, replaced below by the fleet position of any faction
                // named player.
                systemGame.lookAtPoint = tempCenterPos;

                float tempStartAngle;
                // Placement starts at 45 degrees on a circle of radius 1500000 around the origin.
                tempStartAngle = (float)Math.PI / 4;

                // The spacing divisor counts all players, neutral included, and subtracts one only
                // when the player at index 1 is an observer; observers elsewhere stay counted.
                int tempTotalPlayers = game1.level1.players.Count;
                for (int i = 0; i < game1.level1.players.Count; i++)
                {
                    if (game1.level1.players[i].factionType == "observer" && i == 1)
                    {
                        tempTotalPlayers -= 1;
                    }
                }

                for (int i = 0; i < game1.level1.players.Count; i++)
                {
                    if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                    {
                        // Example with players neutral, player and enemy: tempTotalPlayers is 3
                        // and the step is 2*pi/2 = pi, so the fleets go to about (1060660, 0,
                        // 1060660) and (-1060660, 0, -1060660).
                        tempCenterPos.X = 1500000.0f * (float)Math.Cos(tempStartAngle);
                        tempCenterPos.Y = 0;
                        tempCenterPos.Z = 1500000.0f * (float)Math.Sin(tempStartAngle);


                        // The same point is passed as both position arguments, together with the
                        // angle on the circle.
                        AddRogueFleetUnits(game1.level1.players[i], tempCenterPos, tempCenterPos, tempStartAngle);

                        // The angle only advances after a fleet is placed, so skipped neutral and
                        // observer entries do not use up a slot on the circle.
                        if (game1.level1.players.Count - 1 != 0)
                        {
                            tempStartAngle += (2f * (float)Math.PI) / (tempTotalPlayers - 1);
                        }

                        if (game1.level1.players[i].factionName == "player")
                        {
                            // Vector3 is a struct, so the camera gets a copy, and later changes to
                            // tempCenterPos do not move it.
                            systemGame.lookAtPoint = tempCenterPos;
                        }

                    }

                    tempCenterPos += new Vector3(100000f, 0, 0);


                }

            }

        }
        #endregion
    }
}
