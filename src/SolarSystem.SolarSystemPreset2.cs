/*
 * Builds the contents of a solar system: a sun, asteroid belts, planets, nebula clouds and
 * starting fleets. There are three alternative initializers, and one is called per system. Each
 * one sets isSolarSystem and registers a SunModel in game1.ActiveObjects, this.objectGrid and
 * celestialBodies. It then adds belts through the level's asteroid generator, places planets and
 * fleets, and finally initializes game1.Star1. Every fleet and ship gets its id from
 * game1.FindNextNewIndex and is linked both ways: the ship's parentFleet is set and its id goes
 * into the fleet's containedObjectIDs. All scatter offsets come from random2, which is seeded by
 * game1.RandomSeed().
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
        /// Fixed, hand-placed layout with the sun at (0, -5000, 0). The four belts are centred on
        /// the origin, and the six planets come in pairs mirrored through the origin. Eight nebula
        /// clusters form two mirrored groups of four. Fleets are laid out per non-neutral faction:
        /// the "player" faction gets four fleets and every other faction gets one.
        /// </summary>
        public void InitSolarSystemPreset2(Game1 game1)
        {
            isSolarSystem = true;
            Random random = new Random(game1.RandomSeed());
            SunModel S = new SunModel();
            S.owner = "neutral";
            S.planetType = 0;
            S.size = 150f;
            S.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0.0f, -5000.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), game1.FindNextNewIndex());
            Sun = new SunBillboardEffect();
            // The billboard diameter is derived from the model, not fixed: 150 * displayScale *
            // 34, which is 5100 times whatever displayScale holds after Initialize. That is why
            // this call comes after S.Initialize.
            Sun.Initialize(game1, new Vector3(0f, -5000f, 0f), S.size * S.displayScale * 34f, 0);
            // The sun is registered in three places: the global active list, this system's spatial
            // grid, and the celestial body list. Only CelestialBody objects go into the last one.
            S.currentSystem = this;
            S.hasSubSystem = false;
            game1.ActiveObjects.Add((GameObject)S);
            this.objectGrid.AddID((GameObject)S);
            this.celestialBodies.Add((CelestialBody)S);

            // The first three belts share radius 1,250,000 and the origin centre but differ in
            // count and in the third and fifth arguments, so they overlap as layers of one ring.
            // The fourth belt forms a separate outer ring at 2,300,000.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1250000.0f, 250000, 0.075f, new Vector3(0.0f, 0.0f, 0.0f), 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1250000.0f, 150000, 0.025f, new Vector3(0.0f, 0.0f, 0.0f), 3.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1250000.0f, 50000, 0.005f, new Vector3(0.0f, 0.0f, 0.0f), 4.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(2300000.0f, 100000, 0.05f, new Vector3(0.0f, 0.0f, 0.0f), 1.0f, this);

            // Each pair of planets sits at a position and its negation, for example (850000, 0,
            // -400000) and (-850000, 0, 400000). The player and enemy0 home planets are one such
            // pair, with type 0 and size 25.
            CreatePlanet(game1, 0, new Vector3(850000f, 0f, -400000f), 25f, "player");
            CreatePlanet(game1, 0, new Vector3(-850000f, 0f, 400000f), 25f, "enemy0");
            CreatePlanet(game1, 2, new Vector3(1500000f, 0f, 750000f), 40f, "neutral");
            CreatePlanet(game1, 2, new Vector3(-1500000f, 0f, -750000f), 40f, "neutral");
            CreatePlanet(game1, 1, new Vector3(100000f, 0f, -550000f), 15f, "neutral");
            CreatePlanet(game1, 1, new Vector3(-100000f, 0f, 550000f), 15f, "neutral");

            // i and j each take the values 0 and 1, so 300000 * i - 150000 gives -150000 or
            // +150000. The four clusters sit at X 900000 or 1200000, Y -50000, Z -150000 or
            // +150000, around the first faction's fleet centre.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaCenter = new Vector3(1050000f, -50000f, 0f);
                    Vector3 nebulaOffset = new Vector3((float)(300000 * i - 150000), 0f, (float)(300000 * j - 150000));
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenter + nebulaOffset, new Vector3(0f, 0f, 0f), new Vector3(200000f, 50000f, 200000f), new Vector2(4000f, 4500f), 12, 1f, 1);
                }
            }
            // Same grid, but both centre and offset are negated. This group of four lands at X
            // -900000 or -1200000, Y +50000, and Z mirrored, around the opposite side of the
            // system.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaCenter = new Vector3(1050000f, -50000f, 0f);
                    Vector3 nebulaOffset = new Vector3((float)(300000 * i - 150000), 0f, (float)(300000 * j - 150000));
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, -nebulaCenter + -nebulaOffset, new Vector3(0f, 0f, 0f), new Vector3(200000f, 50000f, 200000f), new Vector2(4000f, 4500f), 12, 1f, 1);
                }
            }

            // game1.lookAtPoint gets this fixed target, while systemGame.lookAtPoint below gets
            // the first faction centre. The two are separate fields set separately.
            Vector3 cameraTarget = new Vector3(450000f, 0f, -250000f);

            game1.lookAtPoint = cameraTarget;

            // All fleet and ship offsets below are drawn from random2 in loop order. Adding or
            // removing a draw shifts every later position.
            Random random2 = new Random(game1.RandomSeed());
            Vector3 factionCentre = new Vector3(1050000f, 0f, 0f);

            // Vector3 is a struct, so this copies (1050000, 0, 0). The later edits to
            // factionCentre in the loop do not move systemGame.lookAtPoint.
            systemGame.lookAtPoint = factionCentre;

            // The angle grows by TwoPi / (players.Count - 1) for each non-neutral faction. With
            // three players, one of them neutral, the step is π, so the factions sit at angle 0,
            // giving (1050000, 0, 0), and angle π, giving about (-1050000, 0, 0).
            float fleetAngle = 0f;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    // Each faction's fleet centre sits on a circle of radius 1,050,000 around the
                    // origin at angle fleetAngle; the first faction starts at angle 0, i.e.
                    // (1050000, 0, 0).
                    factionCentre.X = 1050000f * (float)Math.Cos(fleetAngle);
                    factionCentre.Y = 0f;
                    factionCentre.Z = 1050000f * (float)Math.Sin(fleetAngle);
                    if (game1.level1.players[i].factionName == "player")
                    {
                        // The player's four fleets are scattered within -100000 to 99999 on X and
                        // Z around the faction centre; Random.Next excludes the upper bound.
                        for (int j = 0; j < 4; j++)
                        {
                            Vector3 position = factionCentre + new Vector3(random2.Next(-100000, 100000), 0f, random2.Next(-100000, 100000));
                            Fleet fleet = new Fleet();
                            fleet.owner = game1.level1.players[i].factionName;
                            fleet.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());

                            fleet.currentSystem = this;
                            game1.ActiveObjects.Add(fleet);
                            this.objectGrid.AddID(fleet);

                            // && binds tighter than ||, so this reads j == 0 || (j == 1 &&
                            // player). Inside this branch the name is always "player", so exactly
                            // the first two fleets each get one MCS.
                            if (j == 0 || j == 1 && game1.level1.players[i].factionName == "player")
                            {
                                for (int k = 0; k < 1; k++)
                                {
                                    Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                                    MCS mcs = new MCS();
                                    mcs.owner = game1.level1.players[i].factionName;
                                    mcs.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                                    mcs.parentFleet = fleet;
                                    game1.ActiveObjects.Add(mcs);
                                    // The fleet sits in this system's grid, but its ships go into
                                    // the grid of the system returned by
                                    // FindSolarSystemWithIndex(0). These are the same object only
                                    // when this system is that one.
                                    mcs.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(mcs);
                                    // Both links are required: parentFleet points from ship to
                                    // fleet, and containedObjectIDs lists the ship's id in the
                                    // fleet.
                                    fleet.containedObjectIDs.Add(mcs.id);
                                }
                            }
                            // Each player fleet holds 2 Frigate3Group, 4 FighterGroup and 3
                            // Frigate4Group. Across the four fleets that is 8, 16 and 12, plus 2
                            // MCS in total.
                            for (int k = 0; k < 2; k++)
                            {
                                Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                                Frigate3Group frigate = new Frigate3Group();
                                frigate.owner = game1.level1.players[i].factionName;
                                frigate.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                                frigate.parentFleet = fleet;
                                game1.ActiveObjects.Add(frigate);
                                frigate.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(frigate);
                                fleet.containedObjectIDs.Add(frigate.id);
                            }
                            for (int k = 0; k < 4; k++)
                            {
                                Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                                FighterGroup fighterGroup = new FighterGroup();
                                fighterGroup.owner = game1.level1.players[i].factionName;
                                fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                                fighterGroup.parentFleet = fleet;
                                game1.ActiveObjects.Add(fighterGroup);
                                fighterGroup.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(fighterGroup);
                                fleet.containedObjectIDs.Add(fighterGroup.id);
                            }
                            for (int k = 0; k < 3; k++)
                            {
                                Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                                Frigate4Group frigate4Group = new Frigate4Group();
                                frigate4Group.owner = game1.level1.players[i].factionName;
                                frigate4Group.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                                frigate4Group.parentFleet = fleet;
                                game1.ActiveObjects.Add(frigate4Group);
                                frigate4Group.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(frigate4Group);
                                fleet.containedObjectIDs.Add(frigate4Group.id);
                            }
                        }
                    }
                    else
                    {
                        // Non-player factions get a single fleet with a tighter scatter of -30000
                        // to 29999. It has the same 2/4/3 ship mix but no MCS.
                        for (int j = 0; j < 1; j++)
                        {
                            Vector3 position = factionCentre + new Vector3(random2.Next(-30000, 30000), 0f, random2.Next(-30000, 30000));
                            Fleet fleet = new Fleet();
                            fleet.owner = game1.level1.players[i].factionName;
                            fleet.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());

                            fleet.currentSystem = this;
                            game1.ActiveObjects.Add(fleet);
                            this.objectGrid.AddID(fleet);

                            for (int k = 0; k < 2; k++)
                            {
                                Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                                Frigate3Group frigate = new Frigate3Group();
                                frigate.owner = game1.level1.players[i].factionName;
                                frigate.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                                frigate.parentFleet = fleet;
                                game1.ActiveObjects.Add(frigate);
                                frigate.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(frigate);
                                fleet.containedObjectIDs.Add(frigate.id);
                            }
                            for (int k = 0; k < 4; k++)
                            {
                                Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                                FighterGroup fighterGroup = new FighterGroup();
                                fighterGroup.owner = game1.level1.players[i].factionName;
                                fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                                fighterGroup.parentFleet = fleet;
                                game1.ActiveObjects.Add(fighterGroup);
                                fighterGroup.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(fighterGroup);
                                fleet.containedObjectIDs.Add(fighterGroup.id);
                            }
                            for (int k = 0; k < 3; k++)
                            {
                                Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                                Frigate4Group frigate4Group = new Frigate4Group();
                                frigate4Group.owner = game1.level1.players[i].factionName;
                                frigate4Group.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                                frigate4Group.parentFleet = fleet;
                                game1.ActiveObjects.Add(frigate4Group);
                                frigate4Group.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(frigate4Group);
                                fleet.containedObjectIDs.Add(frigate4Group.id);
                            }
                        }
                    }
                    // With only one player entry, players.Count - 1 is zero, and float division
                    // would make fleetAngle infinite. Skipping the step leaves the angle finite.
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        fleetAngle += MathHelper.TwoPi / (game1.level1.players.Count - 1);
                    }
                }
                // This offset is always overwritten by the Cos/Sin assignments before the next
                // non-neutral faction reads factionCentre, so it only changes factionCentre after
                // the last loop pass or on a neutral entry.
                factionCentre += new Vector3(100000f, 0f, 0f);
            }
            // The star effect is initialized last, with the same position (0, -1000, 0) and size
            // 750000 in all three initializers.
            game1.Star1.Initialize(game1.Content, game1.GraphicsDevice, new Vector3(0f, -1000f, 0f), 750000f, 0);
        }

        /// <summary>
        /// A system with randomly placed planets: two CreatePlanets batches, all neutral. The sun
        /// billboard uses a fixed size of 2500 and is created before the model, because it does not
        /// read from it. Every non-neutral faction, the player included, gets three fleets on a
        /// circle of radius 1,250,000. Each fleet holds 5 Frigate3Group, 5 FighterGroup and 5
        /// Frigate4Group, giving 15 of each type per faction.
        /// </summary>
        public void InitSolarSystem(Game1 game1)
        {
            isSolarSystem = true;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, new Vector3(0f, -5000f, 0f), 2500f, 0);
            Random random = new Random(game1.RandomSeed());
            SunModel S = new SunModel();
            S.owner = "neutral";
            S.planetType = 0;
            // The model size is 75, half of the preset's 150. Here it does not affect the
            // billboard, whose size is given directly.
            S.size = 75f;
            S.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0.0f, -5000.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), game1.FindNextNewIndex());
            S.currentSystem = this;
            S.hasSubSystem = false;
            game1.ActiveObjects.Add((GameObject)S);
            this.objectGrid.AddID((GameObject)S);
            this.celestialBodies.Add((CelestialBody)S);

            // Two rings, at radius 1,000,000 and 2,250,000, both centred on the origin.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1000000.0f, 250000, 0.25f, new Vector3(0.0f, 0.0f, 0.0f), 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(2250000.0f, 100000, 0.1f, new Vector3(0.0f, 0.0f, 0.0f), 1.0f, this);

            CreatePlanets(game1, 4, 300000, 700000, "neutral");
            CreatePlanets(game1, 6, 1250000, 2300000, "neutral");

            Vector3 cameraTarget = new Vector3(450000f, 0f, -250000f);

            game1.lookAtPoint = cameraTarget;

            Random random2 = new Random(game1.RandomSeed());
            // This is the first faction's centre, at angle 0. systemGame.lookAtPoint takes a copy
            // of it before the loop changes the local value.
            Vector3 factionCentre = new Vector3(1250000f, 0f, 0f);

            systemGame.lookAtPoint = factionCentre;

            float fleetAngle = 0f;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    // The same circle placement as the preset, with radius 1,250,000. With two
                    // factions and one neutral entry, they land at (1250000, 0, 0) and about
                    // (-1250000, 0, 0).
                    factionCentre.X = 1250000f * (float)Math.Cos(fleetAngle);
                    factionCentre.Y = 0f;
                    factionCentre.Z = 1250000f * (float)Math.Sin(fleetAngle);
                    for (int j = 0; j < 3; j++)
                    {
                        // Each of the three fleets is scattered within -100000 to 99999 on X and Z
                        // around the faction centre, and ships within -10000 to 9999 around their
                        // fleet.
                        Vector3 position = factionCentre + new Vector3(random2.Next(-100000, 100000), 0f, random2.Next(-100000, 100000));
                        Fleet fleet = new Fleet();
                        fleet.owner = game1.level1.players[i].factionName;
                        fleet.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                           
                        fleet.currentSystem = this;
                        game1.ActiveObjects.Add(fleet);
                        this.objectGrid.AddID(fleet);

                        for (int k = 0; k < 5; k++)
                        {
                            Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                            Frigate3Group frigate = new Frigate3Group();
                            frigate.owner = game1.level1.players[i].factionName;
                            frigate.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                            frigate.parentFleet = fleet;
                            game1.ActiveObjects.Add(frigate);
                            // As in the preset, ships use the system returned by
                            // FindSolarSystemWithIndex(0) for currentSystem and grid registration,
                            // while the fleet uses this.
                            frigate.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                            game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(frigate);
                            fleet.containedObjectIDs.Add(frigate.id);
                        }
                        for (int k = 0; k < 5; k++)
                        {
                            Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                            FighterGroup fighterGroup = new FighterGroup();
                            fighterGroup.owner = game1.level1.players[i].factionName;
                            fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                            fighterGroup.parentFleet = fleet;
                            game1.ActiveObjects.Add(fighterGroup);
                            fighterGroup.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                            game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(fighterGroup);
                            fleet.containedObjectIDs.Add(fighterGroup.id);
                        }
                        for (int k = 0; k < 5; k++)
                        {
                            Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                            Frigate4Group frigate4Group = new Frigate4Group();
                            frigate4Group.owner = game1.level1.players[i].factionName;
                            frigate4Group.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                            frigate4Group.parentFleet = fleet;
                            game1.ActiveObjects.Add(frigate4Group);
                            frigate4Group.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                            game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(frigate4Group);
                            fleet.containedObjectIDs.Add(frigate4Group.id);
                        }
                    }
                    // This guards against a zero divisor when players holds a single entry, as in
                    // the preset.
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        fleetAngle += MathHelper.TwoPi / (game1.level1.players.Count - 1);
                    }
                }
                // The next non-neutral faction overwrites all three components from fleetAngle, so
                // this offset only matters after the last pass or for neutral entries.
                factionCentre += new Vector3(100000f, 0f, 0f);
            }
            game1.Star1.Initialize(game1.Content, game1.GraphicsDevice, new Vector3(0f, -1000f, 0f), 750000f, 0);
        }

        /// <summary>
        /// Same sun, belts and random planets as InitSolarSystem, but fleets ignore the players
        /// list. Five passes each create one "player" fleet and one "enemy" fleet at wide random
        /// positions, so each side ends with five fleets. The owner string here is "enemy", whereas
        /// the preset uses the player list's faction names such as "enemy0".
        /// </summary>
        public void InitOldSolarSystem(Game1 game1)
        {
            isSolarSystem = true;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, new Vector3(0f, -5000f, 0f), 2500f, 0);
            Random random = new Random(game1.RandomSeed());
            SunModel S = new SunModel();
            S.owner = "neutral";
            S.planetType = 0;
            S.size = 75f;
            S.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0.0f, -5000.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), game1.FindNextNewIndex());
            S.currentSystem = this;
            S.hasSubSystem = false;
            game1.ActiveObjects.Add((GameObject)S);
            this.objectGrid.AddID((GameObject)S);
            this.celestialBodies.Add((CelestialBody)S);

            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1000000.0f, 250000, 0.25f, new Vector3(0.0f, 0.0f, 0.0f), 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(2250000.0f, 100000, 0.1f, new Vector3(0.0f, 0.0f, 0.0f), 1.0f, this);

            CreatePlanets(game1, 4, 300000, 700000, "neutral");
            CreatePlanets(game1, 6, 1250000, 2300000, "neutral");

            Vector3 cameraTarget = new Vector3(450000f, 0f, -250000f);

            game1.lookAtPoint = cameraTarget;

            Random random2 = new Random(game1.RandomSeed());
            for (int i = 0; i < 5; i++)
            {
                // The scatter of -1000000 to 999999 around (830000, 0, -380000) puts player fleets
                // anywhere from X -170000 to 1829999 and Z -1380000 to 619999.
                Vector3 position = new Vector3(830000f, 0f, -380000f) + new Vector3(random2.Next(-1000000, 1000000), 0f, random2.Next(-1000000, 1000000));
                Fleet fleet = new Fleet();
                fleet.owner = "player"; 
                fleet.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                // Here the fleet is added to ActiveObjects before currentSystem is set. The other
                // initializers set currentSystem first.
                game1.ActiveObjects.Add(fleet);

                fleet.currentSystem = this;
                this.objectGrid.AddID(fleet);
                
                // Each player fleet holds 10 Cruiser1, 4 FighterGroup and 3 Frigate4Group. Over
                // five passes that is 50, 20 and 15.
                for (int j = 0; j < 10; j++)
                {
                    Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                    Cruiser1 cruiser1 = new Cruiser1();
                    cruiser1.owner = "player";
                    cruiser1.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                    cruiser1.parentFleet = fleet;
                    game1.ActiveObjects.Add(cruiser1);
                    cruiser1.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(cruiser1);
                    fleet.containedObjectIDs.Add(cruiser1.id);
                }
                for (int j = 0; j < 4; j++)
                {
                    Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                    FighterGroup fighterGroup = new FighterGroup();
                    fighterGroup.owner = "player";
                    fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                    fighterGroup.parentFleet = fleet;
                    game1.ActiveObjects.Add(fighterGroup);
                    fighterGroup.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(fighterGroup);
                    fleet.containedObjectIDs.Add(fighterGroup.id);
                }
                for (int j = 0; j < 3; j++)
                {
                    Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                    Frigate4Group frigate4Group = new Frigate4Group();
                    frigate4Group.owner = "player";
                    frigate4Group.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                    frigate4Group.parentFleet = fleet;
                    game1.ActiveObjects.Add(frigate4Group);
                    frigate4Group.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(frigate4Group);
                    fleet.containedObjectIDs.Add(frigate4Group.id);
                }

                // The enemy fleet's position is drawn after all of this pass's player ship draws,
                // so its placement depends on how many draws came before it in random2.
                Vector3 enemyFleetPosition = new Vector3(330000f, 0f, -280000f) + new Vector3(random2.Next(-1000000, 1000000), 0f, random2.Next(-1000000, 1000000));
                Fleet fleet2 = new Fleet();
                fleet2.owner = "enemy"; 
                fleet2.Initialize(game1, game1.Content, game1.GraphicsDevice, enemyFleetPosition, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(fleet2);
                fleet2.currentSystem = this;
                this.objectGrid.AddID(fleet2);
                // Each enemy fleet holds 10 Frigate4Group, giving 50 over five passes, all linked
                // to fleet2 and registered like the player ships.
                for (int j = 0; j < 10; j++)
                {
                    Vector3 position2 = enemyFleetPosition + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                    Frigate4Group frigate4Group2 = new Frigate4Group();
                    frigate4Group2.owner = "enemy";


                    frigate4Group2.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                    frigate4Group2.parentFleet = fleet2;
                    game1.ActiveObjects.Add(frigate4Group2);
                    frigate4Group2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(frigate4Group2);
                    fleet2.containedObjectIDs.Add(frigate4Group2.id);
                    position2 = enemyFleetPosition + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
                }
            }
            game1.Star1.Initialize(game1.Content, game1.GraphicsDevice, new Vector3(0f, -1000f, 0f), 750000f, 0);
        }
    }
}
