/*
 * Builds the fifth tutorial map inside an existing SolarSystem: a sun with its billboard glow,
 * three asteroid belts, two neutral planets, several nebula clusters, a camera setup and starting
 * fleets for every active faction. A first pass over the players finds the first active faction
 * name, and the spawn loop later compares each player against it. That faction gets one fleet of
 * fighter and Frigate4 groups; every other active faction gets two fleets of heavy fighter and
 * Frigate1 groups. Each spawned object takes a fresh id from FindNextNewIndex, joins
 * game1.ActiveObjects and is registered in an objectGrid, while fleets record their groups' ids in
 * containedObjectIDs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Steamworks;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Fills this system in place and expects game1.level1.players to be populated already,
        /// since faction names and fleet counts are read from it. The owner parameter is not read
        /// in this body.
        /// </summary>
        public void InitTutorial5(Game1 game1, string owner)
        {
            isSolarSystem = true;

            Random random = new Random(game1.RandomSeed());

            SunModel s = new SunModel();
            s.owner = "neutral";
            s.planetType = (int)SunModel.PlanetType.Sun;
            s.size = 160f;
            // The sun model sits 5000 units below the plane at (0,-5000,0) with zero rotation and
            // a new object index.
            s.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(0, -5000, 0),
                new Vector3(0, 0, 0),
                game1.FindNextNewIndex()
                );

            Sun = new SunBillboardEffect();
            // The billboard uses the same position as the model, so the glow stays centred on it.
            // Its size is 160 times the model's displayScale times 34.
            Sun.Initialize(game1, new Vector3(0, -5000, 0), s.size * s.displayScale * 34, 0);
            

            s.currentSystem = this;
            s.hasSubSystem = false;
            // The sun is registered in three places: the global active list, this system's object
            // grid and its celestialBodies list.
            game1.ActiveObjects.Add(s);
            objectGrid.AddID(s);
            celestialBodies.Add(s);

            // All three belts share the first argument and the origin centre. Across the calls the
            // second and third arguments shrink while the fifth float grows.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000, 150000, 0.05f, new Vector3(0, 0, 0), 1f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000, 100000, 0.015f, new Vector3(0, 0, 0), 1.5f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000, 50000, 0.005f, new Vector3(0, 0, 0), 2f, this);

            // Only players that are neither "neutral" nor of type "observer" count. The first two
            // such faction names are kept. If none qualify, player1FactionName stays "player".
            int playerCount = 0;
            string player1FactionName = "player";
            string player2FactionName = "";
            for (int p = 0; p < game1.level1.players.Count; p++)
            {
                if (game1.level1.players[p].factionName != "neutral" && game1.level1.players[p].factionType != "observer")
                {
                    if (playerCount == 0)
                        player1FactionName = game1.level1.players[p].factionName;
                    if (playerCount == 1)
                        player2FactionName = game1.level1.players[p].factionName;
                    playerCount++;
                }
            }

            // Both planets are owned by "neutral". They differ in the second argument (1 and 0),
            // their positions and the final integer (20 and 35).
            CreatePlanet(game1, 1, new Vector3(220000, 0, 440000), 20, "neutral");
            CreatePlanet(game1, 0, new Vector3(950000, 0, -950000), 35, "neutral");

            //nebula 1
            for (int x = 0; x < 2; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 tmpP = new Vector3(150000, -50000, -700000);
                    // The x*300000-150000 pattern maps each loop index 0 or 1 to an offset of
                    // -150000 or +150000. For this nebula the four clusters land at
                    // (0,-50000,-850000), (0,-50000,-550000), (300000,-50000,-850000) and
                    // (300000,-50000,-550000).
                    Vector3 tmpP2 = new Vector3(x * 300000 - 150000, 0f, z * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, tmpP + tmpP2, new Vector3(0f, 0f, 0f), new Vector3(200000, 100000, 200000), new Vector2(3000, 3500), 6, 1f, 1);
                }
            }

            //nebula 2
            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 tmpP = new Vector3(-650000, -450000, -150000);
                    Vector3 tmpP2 = new Vector3(x * 300000 - 150000, 0f, z * 300000 - 150000);
                    // With x fixed at 0 the X offset is always -150000, so this nebula forms a
                    // column of two positions. Each position gets two clusters that differ only in
                    // the last argument, 1 then 0.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, tmpP + tmpP2, new Vector3(0f, 0f, 0f), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, tmpP + tmpP2, new Vector3(0f, 0f, 0f), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 0);
                }
            }

            //nebula 3
            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 tmpP = new Vector3(-850000, -450000, 950000);
                    Vector3 tmpP2 = new Vector3(x * 300000 - 150000, 0f, z * 300000 - 150000);
                    // Same layout as nebula 2 around (-850000,-450000,950000): two positions, each
                    // with a pair of clusters whose last argument is 1 and 0.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, tmpP + tmpP2, new Vector3(0f, 0f, 0f), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, tmpP + tmpP2, new Vector3(0f, 0f, 0f), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 0);
                }
            }

            //nebula background
            for (int x = 0; x < 2; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 tmpP = new Vector3(-250000, -50000, -850000);
                    Vector3 tmpP2 = new Vector3(x * 300000 - 150000, 0f, z * 300000 - 150000);
                    // Here z is fixed at 0, so the Z offset is always -150000. The two clusters
                    // sit at (-400000,-50000,-1000000) and (-100000,-50000,-1000000).
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, tmpP + tmpP2, new Vector3(0f, 0f, 0f), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, 1f, 0);
                }
            }

            //nebula 4
            for (int x = 0; x < 2; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 tmpP = new Vector3(-350000, -150000, -750000);
                    Vector3 tmpP2 = new Vector3(x * 300000 - 150000, 0f, z * 300000 - 150000);
                    // Four clusters on the same 2x2 grid as nebula 1, centred on
                    // (-350000,-150000,-750000), using a flatter spread and the last argument 0.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, tmpP + tmpP2, new Vector3(0f, 0f, 0f), new Vector3(200000, 50000, 200000), new Vector2(3000, 3500), 6, 1f, 0);
                }
            }

            game1.lookAtPoint = new Vector3(0, 0, 0);
            // The zoom is multiplied onto its current value rather than set, so the result depends
            // on the zoom held before this call.
            game1.cameraZoom *= 3.25f;

            // Fleet and group offsets all draw from r in a fixed order, so the spawn layout
            // follows the seed returned by RandomSeed.
            Random r = new Random(game1.RandomSeed());

            Vector3 startFleetPos = new Vector3(1050000, 0f, 0);
            float angleOffset = 0;
            // numPlayer starts at the full player count and is reduced by one only when the player
            // at index 1 is an observer. Observers at other indices are not subtracted.
            int numPlayer = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    numPlayer -= 1;
                }
            }

            for (int p = 0; p < game1.level1.players.Count; p++)
            {
                // This is the same filter as the faction scan above, so the player1FactionName
                // comparison below can only match a player counted there.
                if (game1.level1.players[p].factionName != "neutral" && game1.level1.players[p].factionType != "observer")
                {
                    startFleetPos.X = 1050000 * (float)Math.Cos(angleOffset);
                    startFleetPos.Y = 0;
                    startFleetPos.Z = 1050000 * (float)Math.Sin(angleOffset);
                    // The first active faction spawns at a fixed point near (50000,0,-950000),
                    // replacing the angle-based values just computed.
                    if (game1.level1.players[p].factionName == player1FactionName)
                    {
                        startFleetPos.X = 50000;
                        startFleetPos.Y = 0;
                        startFleetPos.Z = -950000;

                        for (int i = 0; i < 1; i++)
                        {
                            // r.Next(-10000, 10000) returns values from -10000 to 9999, so each
                            // fleet lands within a 20000-unit square around the start point on the
                            // X/Z plane, with Y kept at 0.
                            Vector3 fleetPos = startFleetPos + new Vector3((float)r.Next(-10000, 10000), 0, (float)r.Next(-10000, 10000));

                            Fleet f = new Fleet();
                            f.owner = game1.level1.players[p].factionName;
                            // 3.1415/2 is about 1.5707 radians of rotation around the Y axis.
                            // Every ship group below uses the same rotation.
                            f.Initialize(game1, game1.Content, game1.GraphicsDevice, fleetPos, new Vector3(0, (float)(3.1415 / 2f), 0),
                                game1.FindNextNewIndex());
                            f.currentSystem = this;
                            game1.ActiveObjects.Add(f);
                            // The fleet itself is placed in this system's grid and has
                            // currentSystem set to this.
                            objectGrid.AddID(f);

                            for (int j = 0; j < 0; j++)
                            {
                                Vector3 friPos = fleetPos + new Vector3((float)r.Next(-10000, 10000), 0, (float)r.Next(-10000, 10000));
                                Frigate3Group f3G = new Frigate3Group();
                                f3G.owner = game1.level1.players[p].factionName;
                                f3G.Initialize(game1, game1.Content, game1.GraphicsDevice, friPos, new Vector3(0, (float)(3.1415 / 2f), 0),
                                    game1.FindNextNewIndex());
                                f3G.parentFleet = f;
                                game1.ActiveObjects.Add(f3G);
                                // Groups take their system from the solarSystems entry found by
                                // FindSolarSystemWithIndex(0), not from this. They are registered
                                // in that entry's grid as well.
                                f3G.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f3G);
                                // Adding the group's id ties it to the fleet, matching the
                                // parentFleet link set on the group.
                                f.containedObjectIDs.Add(f3G.id);
                            }

                            // The first faction's fleet gets ten FighterGroup members, each with
                            // its own offset of up to 10000 units from the fleet position.
                            for (int j = 0; j < 10; j++)
                            {
                                Vector3 friPos = fleetPos + new Vector3((float)r.Next(-10000, 10000), 0, (float)r.Next(-10000, 10000));
                                FighterGroup fgG = new FighterGroup();
                                fgG.owner = game1.level1.players[p].factionName;
                                fgG.Initialize(game1, game1.Content, game1.GraphicsDevice, friPos, new Vector3(0, (float)(3.1415 / 2f), 0),
                                    game1.FindNextNewIndex());
                                fgG.parentFleet = f;
                                game1.ActiveObjects.Add(fgG);
                                fgG.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(fgG);
                                f.containedObjectIDs.Add(fgG.id);
                            }

                            // Five Frigate4Group members follow, linked and registered the same
                            // way as the fighters.
                            for (int j = 0; j < 5; j++)
                            {
                                Vector3 friPos = fleetPos + new Vector3((float)r.Next(-10000, 10000), 0, (float)r.Next(-10000, 10000));
                                Frigate4Group f4G = new Frigate4Group();
                                f4G.owner = game1.level1.players[p].factionName;
                                f4G.Initialize(game1, game1.Content, game1.GraphicsDevice, friPos, new Vector3(0, (float)(3.1415 / 2f), 0),
                                    game1.FindNextNewIndex());
                                f4G.parentFleet = f;
                                game1.ActiveObjects.Add(f4G);
                                f4G.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f4G);
                                f.containedObjectIDs.Add(f4G.id);
                            }
                        }
                    }
                    else
                    {
                        // Every other active faction spawns around (-100000,0,-500000), which also
                        // overrides the angle-based position.
                        startFleetPos.X = -100000;
                        startFleetPos.Y = 0;
                        startFleetPos.Z = -500000;

                        // Two fleets are created here, and each draws its own random offset from
                        // the shared start point.
                        for (int i = 0; i < 2; i++)
                        {
                            Vector3 fleetPos = startFleetPos + new Vector3((float)r.Next(-10000, 10000), 0, (float)r.Next(-10000, 10000));

                            Fleet f = new Fleet();
                            f.owner = game1.level1.players[p].factionName;
                            f.Initialize(game1, game1.Content, game1.GraphicsDevice, fleetPos, new Vector3(0, (float)(3.1415 / 2f), 0),
                                game1.FindNextNewIndex());
                            f.currentSystem = this;
                            game1.ActiveObjects.Add(f);
                            objectGrid.AddID(f);

                            for (int j = 0; j < 0; j++)
                            {
                                Vector3 friPos = fleetPos + new Vector3((float)r.Next(-10000, 10000), 0, (float)r.Next(-10000, 10000));
                                Frigate3Group f3G = new Frigate3Group();
                                f3G.owner = game1.level1.players[p].factionName;
                                f3G.Initialize(game1, game1.Content, game1.GraphicsDevice, friPos, new Vector3(0, (float)(3.1415 / 2f), 0),
                                    game1.FindNextNewIndex());
                                f3G.parentFleet = f;
                                game1.ActiveObjects.Add(f3G);
                                f3G.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f3G);
                                f.containedObjectIDs.Add(f3G.id);
                            }

                            // Each of these fleets gets three UHeavyFighterGroup members.
                            for (int j = 0; j < 3; j++)
                            {
                                Vector3 friPos = fleetPos + new Vector3((float)r.Next(-10000, 10000), 0, (float)r.Next(-10000, 10000));
                                UHeavyFighterGroup f4G = new UHeavyFighterGroup();
                                f4G.owner = game1.level1.players[p].factionName;
                                f4G.Initialize(game1, game1.Content, game1.GraphicsDevice, friPos, new Vector3(0, (float)(3.1415 / 2f), 0),
                                    game1.FindNextNewIndex());
                                f4G.parentFleet = f;
                                game1.ActiveObjects.Add(f4G);
                                f4G.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f4G);
                                f.containedObjectIDs.Add(f4G.id);
                            }

                            // It also gets two Frigate1GroupU members, linked and registered like
                            // the groups above.
                            for (int j = 0; j < 2; j++)
                            {
                                Vector3 friPos = fleetPos + new Vector3((float)r.Next(-10000, 10000), 0, (float)r.Next(-10000, 10000));
                                Frigate1GroupU f4G = new Frigate1GroupU();
                                f4G.owner = game1.level1.players[p].factionName;
                                f4G.Initialize(game1, game1.Content, game1.GraphicsDevice, friPos, new Vector3(0, (float)(3.1415 / 2f), 0),
                                    game1.FindNextNewIndex());
                                f4G.parentFleet = f;
                                game1.ActiveObjects.Add(f4G);
                                f4G.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f4G);
                                f.containedObjectIDs.Add(f4G.id);
                            }
                        }
                    }

                    if (game1.level1.players.Count - 1 != 0)
                    {
                        // The angle advances by 2π/(numPlayer-1) for each active player. For
                        // example, numPlayer 3 gives a step of π, so successive values are 0, π
                        // and 2π.
                        angleOffset += (float)(2 * Math.PI) / (numPlayer - 1);
                    }
                }

                // The shift runs for every player, including skipped neutral and observer entries.
                // Active players overwrite this position on their next pass.
                startFleetPos += new Vector3(100000, 0, 0);
            }

            // Star1 is initialized last, at (0,-1000,0) with the value 750000 and a final argument
            // of 0.
            game1.Star1.Initialize(game1.Content, game1.GraphicsDevice, new Vector3(0, -1000, 0), 750000, 0);
        }
    }
}
