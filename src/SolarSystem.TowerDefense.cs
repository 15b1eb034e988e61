/*
 * Sets up the contents of a solar system for two kinds of scenario: a procedural campaign and
 * several tower-defense layouts. The campaign path fills the system with battle markers through
 * placeMarkers, which picks random positions by rejection sampling and records each accepted
 * marker as an already finished battle event in battleEvents. Every later candidate is checked
 * against all markers already in that list, so the order of the placeMarkers calls decides which
 * factions claim the free space first. The tower-defense setups place fixed objects instead: a
 * permanent wormhole exit and one or more portal and fleet pairs. Every created object is added to
 * the game's active objects and to an object grid, and given a current system.
 */
namespace EmpyreanFrontier
{
    using System;
    using Microsoft.Xna.Framework;

    public partial class SolarSystem
    {
        /// <summary>
        /// Tries to place inNumber markers owned by inOwner on the y = 0 plane, each within
        /// inCenter plus or minus inRadius in X and Z. A candidate is kept only if it lies at least
        /// 25,000 inside every system edge, is no closer than inMinDist to any marker already in
        /// battleEvents, and, when inFactionRadius is positive, is within inFactionRadius of
        /// inFactionCenter. A marker that finds no spot in 201 tries is skipped, so fewer than
        /// inNumber may appear, and none when inNumber is zero or less.
        /// </summary>
        public void placeMarkers(string inOwner, int inNumber, float inMarkerRadius, Vector3 inCenter, Vector3 inRadius, float inMinDist, Vector3 inFactionCenter, float inFactionRadius)
        {
            // Seeded from systemGame.RandomSeed(), so the layout repeats whenever that seed does.
            Random rand = new Random(systemGame.RandomSeed());

            Vector3 tempPos2 = inCenter;

            EmpyreanFrontier.BattleMarker tempBM = new EmpyreanFrontier.BattleMarker();
            EmpyreanFrontier.BattleEvent BE1 = new EmpyreanFrontier.BattleEvent();

            // One placement per requested marker; each accepted marker is in battleEvents before
            // the next i starts, so markers of the same call also keep inMinDist apart.
            for (int i = 0; i < inNumber; i++)
            {
                bool goodPosition = false;
                int times = 0;
                // Set when the try budget runs out; no marker is then created for this i.
                bool badDude = false;
                // Margin kept from each edge of the systemWidth by systemLength area, which is
                // centered on the origin.
                float minMapDist = 25000;
                while (!goodPosition)
                {
                    // Each try starts as accepted; any failed check below clears the flag and the
                    // loop draws again.
                    goodPosition = true;
                    // X and Z are each drawn from [-r, r) around inCenter, since Next excludes its
                    // upper bound; Next throws when its lower bound exceeds the upper, so
                    // (int)inRadius.X and (int)inRadius.Z must not be below zero, and 0 pins that
                    // axis to inCenter.
                    tempPos2 = inCenter + new Vector3((float)rand.Next(-(int)inRadius.X, (int)inRadius.X), 0, (float)rand.Next(-(int)inRadius.Z, (int)inRadius.Z));

                    // Strict comparisons, so a point exactly on the margin line is rejected as
                    // well.
                    if (tempPos2.X > -systemWidth / 2 + minMapDist && tempPos2.X < systemWidth / 2 - minMapDist && tempPos2.Z > -systemLength / 2 + minMapDist && tempPos2.Z < systemLength / 2 - minMapDist)
                    {

                    }
                    else
                    {
                        goodPosition = false;
                    }

                    // Compares against every marker placed so far, from earlier calls and earlier
                    // iterations alike; events without a marker are ignored.
                    for (int j = 0; j < battleEvents.Count; j++)
                    {
                        if (battleEvents[j].battleMarker != null)
                        {
                            float distance = Vector3.Distance(tempPos2, battleEvents[j].battleMarker.position);
                            if (distance < inMinDist)
                            {
                                goodPosition = false;
                            }
                        }
                    }

                    // A zero or negative inFactionRadius, such as the -1 the campaign passes,
                    // turns this circle check off.
                    if (inFactionRadius > 0)
                    {
                        float distance = Vector3.Distance(tempPos2, inFactionCenter);
                        if (distance > inFactionRadius)
                        {
                            goodPosition = false;
                        }
                    }

                    // After 201 tries the loop is forced to end and badDude is set, so the 201st
                    // candidate is dropped whether or not it passed the checks.
                    times++;
                    if (times > 200)
                    {
                        goodPosition = true;
                        badDude = true;
                    }
                }

                if (!badDude)
                {
                    tempBM = new EmpyreanFrontier.BattleMarker();
                    tempBM.owner = inOwner;
                    // The marker gets the accepted position and a new index from FindNextNewIndex;
                    // the fields assigned after this call take the values below whatever
                    // Initialize left in them.
                    tempBM.Initialize(systemGame, systemGame.Content,
                        systemGame.GraphicsDevice, tempPos2, new Vector3(0, 1.57075f, 0), systemGame.FindNextNewIndex());
                    tempBM.isSelectable = false;
                    // Halves the sight range the marker has after Initialize.
                    tempBM.sightRange *= .5f;
                    float markerSize = inMarkerRadius;

                    // inMarkerRadius sets both influence radius and health, each starting at its
                    // maximum; 200,000 gives a 200,000 radius and 200,000 health, while the last
                    // campaign pass uses 1.
                    tempBM.maxInfluenceRadius = markerSize;
                    tempBM.influenceRadius = tempBM.maxInfluenceRadius;
                    tempBM.maxHealth = markerSize;
                    tempBM.currentHealth = tempBM.maxHealth;
                    systemGame.ActiveObjects.Add(tempBM);
                    tempBM.currentSystem = this;
                    objectGrid.AddID(tempBM);

                    // Wrapped in an event already finished with inOwner as winner; adding it to
                    // battleEvents is what makes later candidates, here and in later calls, keep
                    // their distance from it.
                    BE1 = new EmpyreanFrontier.BattleEvent();
                    BE1.isBattleMarker = true;
                    BE1.battleMarker = tempBM;
                    BE1.battleFinished = true;
                    BE1.battleWinner = inOwner;

                    battleEvents.Add(BE1);
                }
            }
        }

        /// <summary>
        /// Builds the campaign map: lighting and sun, then battle markers from a fixed sequence of
        /// placeMarkers calls. game1.level1.players needs at least eight entries, since indexes 0
        /// to 7 are read. Edge bands for players 2, 0 and 1 are placed first, then one seed each
        /// for players 3 to 7, then a cluster around each seed, then a fill pass for player 0.
        /// </summary>
        public void InitProceduralCampaign(EmpyreanFrontier.Game1 game1, string owner)
        {
            Random rand = new Random(game1.RandomSeed());

            game1.lookAtPoint = new Vector3(0, 0, 0);

            Vector3 wormholePos = new Vector3(600000, 0, -550000);

            systemLight = new Vector3(.55f, .525f, .5f);
            systemLightA = new Vector3(.15f, .15f, .15f);
            distanceToSun = 6000000;

            this.Sun = new EmpyreanFrontier.SunBillboardEffect();
            // The sun sits at distanceToSun times (-0.8, 0.25, -0.5), which is (-4,800,000,
            // 1,500,000, -3,000,000), and the third argument is 5,000,000,000 / 6,000,000, about
            // 833, so it shrinks as distanceToSun grows.
            Sun.Initialize(game1, distanceToSun * new Vector3(-.8f, .25f, -.5f), 5000000000 / distanceToSun,0);

            isSolarSystem = true;
            Vector3 tempPos = new Vector3(0, 0, 0);

            //Battle Markers
            tempPos = new Vector3(0, 0, systemLength / 2 - 300000);
            // Player 2 gets up to 60 markers centered 300,000 inside the +Z edge; the draw spans Z
            // from systemLength/2 - 900,000 to systemLength/2 + 300,000, and the edge margin cuts
            // that to below systemLength/2 - 25,000.
            placeMarkers(game1.level1.players[2].factionName, 60, 200000, tempPos, new Vector3(systemWidth, 0, 600000), 200000, tempPos, -1);

            tempPos = new Vector3(0, 0, -systemLength / 2 + 800000);
            // Player 0 gets up to 25 markers with Z from -systemLength/2 + 400,000 to
            // -systemLength/2 + 1,200,000, across the full width.
            placeMarkers(game1.level1.players[0].factionName, 25, 200000, tempPos, new Vector3(systemWidth, 0, 400000), 200000, tempPos, -1);

            tempPos = new Vector3(0, 0, -systemLength / 2 + 50000);
            // Player 1 gets up to 30 markers in a thin band: the draw covers -systemLength/2 -
            // 50,000 to -systemLength/2 + 150,000, and the margin keeps only Z above
            // -systemLength/2 + 25,000, so many tries are rejected and some markers may be
            // skipped.
            placeMarkers(game1.level1.players[1].factionName, 30, 200000, tempPos, new Vector3(systemWidth, 0, 100000), 200000, tempPos, -1);

            tempPos = new Vector3(0, 0, 0);
            // One seed each for players 3 to 7; a draw range of 0.7 times systemLength each way
            // exceeds the half-length, so a seed can land anywhere inside the margins that is
            // 600,000 from every earlier marker, the other seeds included.
            placeMarkers(game1.level1.players[3].factionName, 1, 200000, tempPos, new Vector3(systemWidth, 0, systemLength * .7f), 600000, tempPos, -1);
            placeMarkers(game1.level1.players[4].factionName, 1, 200000, tempPos, new Vector3(systemWidth, 0, systemLength * .7f), 600000, tempPos, -1);
            placeMarkers(game1.level1.players[5].factionName, 1, 200000, tempPos, new Vector3(systemWidth, 0, systemLength * .7f), 600000, tempPos, -1);
            placeMarkers(game1.level1.players[6].factionName, 1, 200000, tempPos, new Vector3(systemWidth, 0, systemLength * .7f), 600000, tempPos, -1);
            placeMarkers(game1.level1.players[7].factionName, 1, 200000, tempPos, new Vector3(systemWidth, 0, systemLength * .7f), 600000, tempPos, -1);



            // For each of players 3 to 7 the inner loop keeps the position of the last marker
            // owned by that faction, which at this point is its seed; a faction whose seed was
            // skipped has gotOwner false and gets no cluster.
            for (int i = 3; i < 8; i++)
            {
                Vector3 tempPos2 = new Vector3(0, 0, 0);
                bool gotOwner = false;
                for (int j = 0; j < battleEvents.Count; j++)
                {
                    if (battleEvents[j].battleMarker != null && battleEvents[j].battleMarker.owner == game1.level1.players[i].factionName)
                    {
                        tempPos2 = battleEvents[j].battleMarker.position;
                        gotOwner = true;
                    }
                }

                if (gotOwner)
                {
                    float markerDist = 800000;
                    // Up to 14 more markers per faction, 150,000 apart and within 800,000 of the
                    // seed; candidates come from a box of half-width 1,600,000 around tempPos,
                    // which is the origin here rather than the seed, so only the part of the
                    // circle inside that box is reachable.
                    placeMarkers(game1.level1.players[i].factionName, 14, 200000, tempPos, new Vector3(markerDist * 2, 0, markerDist * 2), 150000, tempPos2, markerDist);
                }
            }

            tempPos = new Vector3(0, 0, 0);
            // Last pass: up to 100 player 0 markers of radius 1 anywhere inside the margins, each
            // 250,000 from all earlier markers, filling gaps the other factions left.
            placeMarkers(game1.level1.players[0].factionName, 100, 1, tempPos, new Vector3(systemWidth, 0, systemLength), 250000, tempPos, -1);
        }


        /// <summary>
        /// Tower-defense layout with fog of war off and the camera on the wormhole exit at
        /// (1,000,000, 0, 0); it creates one permanent, indestructible enemy wormhole exit and one
        /// enemy fleet paired with an indestructible portal at (-350,000, 0, -400,000).
        /// </summary>
        public void InitTowerDefense(EmpyreanFrontier.Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            Random rand = new Random(game1.RandomSeed());

            game1.lookAtPoint = new Vector3(1000000, 0, 0);
            game1.cameraZoom *= 1.0f;

            systemLight = new Vector3(.55f, .525f, .5f);
            systemLightA = new Vector3(.15f, .15f, .15f);
            distanceToSun = 6000000;

            this.Sun = new EmpyreanFrontier.SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(-.8f, .25f, -.5f), 5000000000 / distanceToSun,0);

            Vector3 tempPos = new Vector3(930000, 0, -480000);

            Random random = new Random(game1.RandomSeed());

            for (int i = 0; i < 0; i++)
            {
                Vector3 ourPos = new Vector3(450000, 0, 250000);
                EmpyreanFrontier.FighterGroup enemy1 = new EmpyreanFrontier.FighterGroup();
                enemy1.owner = "enemy";
                enemy1.Initialize(game1, game1.Content, game1.GraphicsDevice, ourPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                enemy1.percentBuilt = 100;
                game1.ActiveObjects.Add(enemy1);

                enemy1.currentSystem = this;
                this.objectGrid.AddID(enemy1);
            }

            for (int i = 0; i < 0; i++)
            {
                Vector3 ourPos = new Vector3(750000, 0, 250000);
                EmpyreanFrontier.Frigate1Group player1 = new EmpyreanFrontier.Frigate1Group();
                player1.owner = "player";
                player1.Initialize(game1, game1.Content, game1.GraphicsDevice, ourPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                player1.percentBuilt = 100;
                player1.baseSpeed = 200;
                for (int j = 0; j < player1.selectionObjects.Count; j++)
                {
                    player1.selectionObjects[j].baseSpeed = 200;
                }
                game1.ActiveObjects.Add(player1);

                player1.currentSystem = this;
                this.objectGrid.AddID(player1);
            }


            for (int i = 0; i < 0; i++)
            {
                Vector3 ourPos = new Vector3(-750000, 0, 750000);
                EmpyreanFrontier.CommandCenter player1 = new EmpyreanFrontier.CommandCenter();
                player1.owner = "player";
                player1.Initialize(game1, game1.Content, game1.GraphicsDevice, ourPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                player1.percentBuilt = 100;
                game1.ActiveObjects.Add(player1);

                player1.currentSystem = this;
                this.objectGrid.AddID(player1);
            }

            EmpyreanFrontier.WormholeExit tdw = new EmpyreanFrontier.WormholeExit();

            for (int i = 0; i < 1; i++)
            {
                Vector3 ourPos = new Vector3(1000000, 0, 0);
                tdw.owner = "enemy";
                tdw.Initialize(game1, game1.Content, game1.GraphicsDevice, ourPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdw.percentBuilt = 100;
                // Set after Initialize, so these two flags hold whatever Initialize assigned.
                tdw.wormholePermanent = true;
                tdw.isIndestructible = true;
                game1.ActiveObjects.Add(tdw);

                tdw.currentSystem = this;
                this.objectGrid.AddID(tdw);
            }

            for (int i = 0; i < 1; i++)
            {
                Vector3 genPos = new Vector3(-350000, 0, -400000);

                // The fleet is built first because the portal below stores it as parentFleet.
                EmpyreanFrontier.Fleet ourFleet = new EmpyreanFrontier.Fleet();
                ourFleet.owner = "enemy";
                ourFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                ourFleet.percentBuilt = 100;
                ourFleet.waitingForContainedObjects = true;
                game1.ActiveObjects.Add(ourFleet);

                // The fleet's current system and grid are level1.solarSystems[0], while it is also
                // listed in this system's dockedFleets; the portal, by contrast, is registered in
                // this system's grid.
                ourFleet.currentSystem = game1.level1.solarSystems[0];
                game1.level1.solarSystems[0].objectGrid.AddID(ourFleet);
                dockedFleets.Add(ourFleet);

                EmpyreanFrontier.TDPortal tdportal1 = new EmpyreanFrontier.TDPortal();
                tdportal1.owner = "enemy";
                tdportal1.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdportal1.percentBuilt = 100;
                // Each portal is linked to the fleet created just before it at the same position.
                tdportal1.parentFleet = ourFleet;
                tdportal1.staysWithoutUnits = true;
                tdportal1.isIndestructible = true;
                game1.ActiveObjects.Add(tdportal1);

                tdportal1.currentSystem = this;
                this.objectGrid.AddID(tdportal1);
            }



        }

        /// <summary>
        /// Same steps as InitTowerDefense, with the wormhole exit and camera at (1,000,000, 0,
        /// 300,000) and the fleet and portal pair at (-400,000, 0, -300,000).
        /// </summary>
        public void InitTowerDefense2(EmpyreanFrontier.Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            Random rand = new Random(game1.RandomSeed());

            game1.lookAtPoint = new Vector3(1000000, 0, 300000);
            game1.cameraZoom *= 1.0f;

            systemLight = new Vector3(.55f, .525f, .5f);
            systemLightA = new Vector3(.15f, .15f, .15f);
            distanceToSun = 6000000;

            this.Sun = new EmpyreanFrontier.SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(-.8f, .25f, -.5f), 5000000000 / distanceToSun,0);

            Vector3 tempPos = new Vector3(930000, 0, -480000);

            Random random = new Random(game1.RandomSeed());

            EmpyreanFrontier.WormholeExit tdw = new EmpyreanFrontier.WormholeExit();

            for (int i = 0; i < 1; i++)
            {
                Vector3 ourPos = new Vector3(1000000, 0, 300000);
                tdw.owner = "enemy";
                tdw.Initialize(game1, game1.Content, game1.GraphicsDevice, ourPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdw.percentBuilt = 100;
                tdw.wormholePermanent = true;
                tdw.isIndestructible = true;
                game1.ActiveObjects.Add(tdw);

                tdw.currentSystem = this;
                this.objectGrid.AddID(tdw);
            }

            for (int i = 0; i < 1; i++)
            {
                Vector3 genPos = new Vector3(-400000, 0, -300000);

                EmpyreanFrontier.Fleet ourFleet = new EmpyreanFrontier.Fleet();
                ourFleet.owner = "enemy";
                ourFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                ourFleet.percentBuilt = 100;
                ourFleet.waitingForContainedObjects = true;
                game1.ActiveObjects.Add(ourFleet);

                // As in InitTowerDefense, the fleet goes into solarSystems[0]'s grid while its
                // portal is registered in this system.
                ourFleet.currentSystem = game1.level1.solarSystems[0];
                game1.level1.solarSystems[0].objectGrid.AddID(ourFleet);
                dockedFleets.Add(ourFleet);

                EmpyreanFrontier.TDPortal tdportal1 = new EmpyreanFrontier.TDPortal();
                tdportal1.owner = "enemy";
                tdportal1.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdportal1.percentBuilt = 100;
                tdportal1.parentFleet = ourFleet;
                tdportal1.staysWithoutUnits = true;
                tdportal1.isIndestructible = true;
                game1.ActiveObjects.Add(tdportal1);

                tdportal1.currentSystem = this;
                this.objectGrid.AddID(tdportal1);
            }



        }
        /// <summary>
        /// Like InitTowerDefense2 plus a second fleet and portal pair at (500,000, 0, -700,000), so
        /// two enemy portals exist, each built fleet first and then portal.
        /// </summary>
        public void InitTowerDefense3(EmpyreanFrontier.Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            Random rand = new Random(game1.RandomSeed());

            game1.lookAtPoint = new Vector3(1000000, 0, 300000);
            game1.cameraZoom *= 1.0f;

            systemLight = new Vector3(.55f, .525f, .5f);
            systemLightA = new Vector3(.15f, .15f, .15f);
            distanceToSun = 6000000;

            this.Sun = new EmpyreanFrontier.SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(-.8f, .25f, -.5f), 5000000000 / distanceToSun,0);

            Vector3 tempPos = new Vector3(930000, 0, -480000);

            Random random = new Random(game1.RandomSeed());

            EmpyreanFrontier.WormholeExit tdw = new EmpyreanFrontier.WormholeExit();

            for (int i = 0; i < 1; i++)
            {
                Vector3 ourPos = new Vector3(1000000, 0, 300000);
                tdw.owner = "enemy";
                tdw.Initialize(game1, game1.Content, game1.GraphicsDevice, ourPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdw.percentBuilt = 100;
                tdw.wormholePermanent = true;
                tdw.isIndestructible = true;
                game1.ActiveObjects.Add(tdw);

                tdw.currentSystem = this;
                this.objectGrid.AddID(tdw);
            }

            for (int i = 0; i < 1; i++)
            {
                Vector3 genPos = new Vector3(-400000, 0, -300000);

                EmpyreanFrontier.Fleet ourFleet = new EmpyreanFrontier.Fleet();
                ourFleet.owner = "enemy";
                ourFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                ourFleet.percentBuilt = 100;
                ourFleet.waitingForContainedObjects = true;
                game1.ActiveObjects.Add(ourFleet);

                ourFleet.currentSystem = game1.level1.solarSystems[0];
                game1.level1.solarSystems[0].objectGrid.AddID(ourFleet);
                dockedFleets.Add(ourFleet);

                EmpyreanFrontier.TDPortal tdportal1 = new EmpyreanFrontier.TDPortal();
                tdportal1.owner = "enemy";
                tdportal1.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdportal1.percentBuilt = 100;
                tdportal1.parentFleet = ourFleet;
                tdportal1.staysWithoutUnits = true;
                tdportal1.isIndestructible = true;
                game1.ActiveObjects.Add(tdportal1);

                tdportal1.currentSystem = this;
                this.objectGrid.AddID(tdportal1);
            }

            for (int i = 0; i < 1; i++)
            {
                // Repeats the first pair's steps with a new fleet, so each portal links to its own
                // fleet and both fleets end up in dockedFleets.
                Vector3 genPos = new Vector3(500000, 0, -700000);

                EmpyreanFrontier.Fleet ourFleet = new EmpyreanFrontier.Fleet();
                ourFleet.owner = "enemy";
                ourFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                ourFleet.percentBuilt = 100;
                ourFleet.waitingForContainedObjects = true;
                game1.ActiveObjects.Add(ourFleet);

                ourFleet.currentSystem = game1.level1.solarSystems[0];
                game1.level1.solarSystems[0].objectGrid.AddID(ourFleet);
                dockedFleets.Add(ourFleet);

                EmpyreanFrontier.TDPortal tdportal1 = new EmpyreanFrontier.TDPortal();
                tdportal1.owner = "enemy";
                tdportal1.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdportal1.percentBuilt = 100;
                tdportal1.parentFleet = ourFleet;
                tdportal1.staysWithoutUnits = true;
                tdportal1.isIndestructible = true;
                game1.ActiveObjects.Add(tdportal1);

                tdportal1.currentSystem = this;
                this.objectGrid.AddID(tdportal1);
            }
        }
        /// <summary>
        /// Like InitTowerDefense2 plus ten enemy fighter groups created at the origin before the
        /// fleet and portal pair.
        /// </summary>
        public void InitTowerDefense4(EmpyreanFrontier.Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            Random rand = new Random(game1.RandomSeed());

            game1.lookAtPoint = new Vector3(1000000, 0, 300000);
            game1.cameraZoom *= 1.0f;

            systemLight = new Vector3(.55f, .525f, .5f);
            systemLightA = new Vector3(.15f, .15f, .15f);
            distanceToSun = 6000000;

            this.Sun = new EmpyreanFrontier.SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(-.8f, .25f, -.5f), 5000000000 / distanceToSun,0);

            Vector3 tempPos = new Vector3(930000, 0, -480000);

            Random random = new Random(game1.RandomSeed());

            EmpyreanFrontier.WormholeExit tdw = new EmpyreanFrontier.WormholeExit();

            for (int i = 0; i < 1; i++)
            {
                Vector3 ourPos = new Vector3(1000000, 0, 300000);
                tdw.owner = "enemy";
                tdw.Initialize(game1, game1.Content, game1.GraphicsDevice, ourPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdw.percentBuilt = 100;
                tdw.wormholePermanent = true;
                tdw.isIndestructible = true;
                game1.ActiveObjects.Add(tdw);

                tdw.currentSystem = this;
                this.objectGrid.AddID(tdw);
            }

            // Ten fighter groups at the origin, registered in solarSystems[0]'s grid but not added
            // to dockedFleets.
            for (int i = 0; i < 10; i++)
            {
                Vector3 genPos = new Vector3(0, 0, 0);

                EmpyreanFrontier.FighterGroup ourFleet = new EmpyreanFrontier.FighterGroup();
                ourFleet.owner = "enemy";
                ourFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                ourFleet.percentBuilt = 100;
                ourFleet.waitingForContainedObjects = true;
                // Sets currentHealth to 0 on every selection object the group holds after
                // Initialize; a group with no selection objects is left as it is.
                for(int j=0;j<ourFleet.selectionObjects.Count;j++)
                {
                    ourFleet.selectionObjects[j].currentHealth=0;
                }
                game1.ActiveObjects.Add(ourFleet);

                ourFleet.currentSystem = game1.level1.solarSystems[0];
                game1.level1.solarSystems[0].objectGrid.AddID(ourFleet);
            }

            for (int i = 0; i < 1; i++)
            {
                // Single fleet and portal pair, built the same way as in InitTowerDefense2.
                Vector3 genPos = new Vector3(-400000, 0, -300000);

                EmpyreanFrontier.Fleet ourFleet = new EmpyreanFrontier.Fleet();
                ourFleet.owner = "enemy";
                ourFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                ourFleet.percentBuilt = 100;
                ourFleet.waitingForContainedObjects = true;
                game1.ActiveObjects.Add(ourFleet);

                ourFleet.currentSystem = game1.level1.solarSystems[0];
                game1.level1.solarSystems[0].objectGrid.AddID(ourFleet);
                dockedFleets.Add(ourFleet);

                EmpyreanFrontier.TDPortal tdportal1 = new EmpyreanFrontier.TDPortal();
                tdportal1.owner = "enemy";
                tdportal1.Initialize(game1, game1.Content, game1.GraphicsDevice, genPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tdportal1.percentBuilt = 100;
                tdportal1.parentFleet = ourFleet;
                tdportal1.staysWithoutUnits = true;
                tdportal1.isIndestructible = true;
                game1.ActiveObjects.Add(tdportal1);

                tdportal1.currentSystem = this;
                this.objectGrid.AddID(tdportal1);
            }
        }
    }
}
