/*
 * Builds two fixed starting layouts for a solar system. Each preset sets the sun's distance,
 * billboard and light colours, and raises every non-neutral player to tech level 1. It then places
 * moons (plus a gas giant at the origin in the second preset), scrap belts and asteroid belts, and
 * finally spreads each playing faction's starting units around a circle about the origin. Each
 * object spawned directly here gets an index from game1.FindNextNewIndex() during Initialize, then
 * is added to game1.ActiveObjects, linked to this system and registered in objectGrid. Belts come
 * from systemGame.level1.asteroidGenerator, with this system passed in.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
#endregion


namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Preset 1 has no central planet: four small moons in opposite pairs, a neutral fully
        /// built turret at the origin, mirrored scrap belts with a spawner in each cluster, three
        /// origin-centred asteroid belts, and start positions on a 1,500,000 radius circle
        /// beginning at 45 degrees. owner is given to the moons only; the turret and spawners are
        /// always "neutral".
        /// </summary>
        public void InitPreset1(Game1 game1, string owner)
        {
            // distanceToSun is read below for both the sun's placement and size, and by the light
            // scaling, so it must be set first.
            distanceToSun = 150000000f;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f)
                , 5000000000f / distanceToSun, 0);

            Vector3 sunPos;
            sunPos = new Vector3(0.8f, 0.05f, -0.5f);
                sunPos.Normalize();
                // This second billboard replaces the one built just above, so Sun ends up holding
                // this one. The normalized direction places it exactly distanceToSun from the
                // origin (the raw vector's length is about 0.945). Its size is 5e9 * (2000 /
                // distanceToSun), which is about 66,667 for 150,000,000.
                Sun = new SunBillboardEffect();
                Sun.Initialize(game1, distanceToSun * sunPos
                    , 5000000000f * (2000 / distanceToSun), 0);

                float cs;
                // The light factor is twice systemWidth over a tenth of distanceToSun, capped at
                // 1. Here the divisor is 15,000,000, so a systemWidth of 3,000,000 gives 6,000,000
                // / 15,000,000 = 0.4.
                cs = (float)systemWidth * 2 / (distanceToSun * 0.1f);
                if (cs > 1)
                {
                    cs = 1;
                }
                // Each colour is a fixed base plus a scaled part. With cs = 0.4 the direct light
                // is (0.43, 0.41, 0.35) and the ambient light is 0.14 per channel. At the cap of 1
                // they reach (0.745, 0.71, 0.575) and 0.2.
                systemLight = new Vector3(0.525f, 0.5f, 0.375f) * cs + new Vector3(0.22f, 0.21f, 0.2f);
                systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * cs + new Vector3(0.1f, 0.1f, 0.1f);

            // Every player whose factionName is not "neutral" starts at tech level 1, observers
            // included.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random roll = new Random(game1.RandomSeed());

            Moon ssp = new Moon();
            ssp = new Moon();
            ssp.planetType = 0;
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.01f;
            ssp.size = 40;
            // The moon is initialized at its position with a new index. The two moons of each pair
            // sit point-mirrored through the origin, for example (-1,500,000, 0, 550,000) and
            // (1,500,000, 0, -550,000).
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-1500000, 0, 550000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            
            ssp.objectName = "moon 1";
            
            // Each moon gets the same four registrations: the global object list, a back-reference
            // to this system, the spatial grid, and celestialBodies. Any new body placed here
            // needs all four.
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);
            ssp = new Moon();
            ssp.planetType = 0;
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.01f;
            ssp.size = 40;
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(1500000, 0, -550000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            ssp.objectName = "moon 2";
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);
            ssp = new Moon();
            ssp.planetType = 0;
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.01f;
            ssp.size = 50;
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(1400000, 0, 900000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            ssp.objectName = "moon 3";
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);
            ssp = new Moon();
            ssp.planetType = 0;
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.01f;
            ssp.size = 50;
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-1400000, 0, -900000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            ssp.objectName = "moon 4";
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);
            
            // The turret at the origin is created already complete (percentBuilt 100) and always
            // drawn. Unlike the moons, it is not added to celestialBodies.
            CapScrapTurret ds = new CapScrapTurret();
            ds.owner = "neutral";
            ds.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(0, 0, 0),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            ds.percentBuilt = 100;
            ds.alwaysDraws = true;
            game1.ActiveObjects.Add(ds);
            ds.currentSystem = this;
            objectGrid.AddID(ds);
            
            
            // Scrap belts come in pairs mirrored through the origin at X = ±800,000, ±875,000 and
            // ±950,000. The third argument doubles from 0.005 to 0.01 to 0.02 as X grows.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(
                50000, 75000, 0.005f, 1f, new Vector3(800000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(
                50000, 75000, 0.005f, 1f, new Vector3(-800000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(
                50000, 75000, 0.01f, 1f, new Vector3(875000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(
                50000, 75000, 0.01f, 1f, new Vector3(-875000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(
                50000, 75000, 0.02f, 1f, new Vector3(950000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(
                50000, 75000, 0.02f, 1f, new Vector3(-950000, -35000, -900000), this);

            // This loop body runs exactly once, for i = 0. It places a neutral spawner at the
            // centre of the positive middle scrap cluster, (875,000, -35,000, 900,000).
            for (int i = 0; i < 1; i++)
            {
                Vector3 gfh = new Vector3(875000, -35000, 900000);
                ScrapSpawner ss1 = new ScrapSpawner();
                ss1.owner = "neutral";
                ss1.Initialize(game1, game1.Content, game1.GraphicsDevice,
                    gfh,
                    new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());

                // The spawner's scan range, value threshold, timers and spawn count are set after
                // Initialize, so these values replace whatever Initialize assigned.
                ss1.scrapScanRange = 200000;
                ss1.scrapValueThreshold = 500000;
                ss1.scrapScanTimerMax = 10;
                ss1.scrapSpawnTimerMax = 10;
                ss1.numScrapToSpawn = 3;
                game1.ActiveObjects.Add(ss1);
                ss1.currentSystem = this;
                objectGrid.AddID(ss1);
            }

            for (int i = 0; i < 1; i++)
            {
                // This is the mirror spawner for the negative cluster, with identical settings.
                Vector3 gfh = new Vector3(-875000, -35000, -900000);
                ScrapSpawner ss1 = new ScrapSpawner();
                ss1.owner = "neutral";
                ss1.Initialize(game1, game1.Content, game1.GraphicsDevice,
                    gfh,
                    new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());

                ss1.scrapScanRange = 200000;
                ss1.scrapValueThreshold = 500000;
                ss1.scrapScanTimerMax = 10;
                ss1.scrapSpawnTimerMax = 10;
                ss1.numScrapToSpawn = 3;
                game1.ActiveObjects.Add(ss1);
                ss1.currentSystem = this;
                objectGrid.AddID(ss1);
            }


            // Two further mirrored pairs of scrap belts sit near Z = ±1,400,000, offset 50,000 and
            // 125,000 along X.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1, new Vector3(50000, -35000, 1400000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1, new Vector3(-50000, -35000, -1400000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1, new Vector3(125000, -35000, 1400000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1, new Vector3(-125000, -35000, -1400000), this);

            // All three asteroid belts are centred on the origin with the same first argument,
            // 1,000,000. The second argument shrinks (225,000, 125,000, 25,000) along with the
            // density-like third argument, and each call uses a different fifth argument (1, 5,
            // 7).
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1000000, 225000, 0.05f, new Vector3(0, 0, 0), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1000000, 125000, 0.015f, new Vector3(0, 0, 0), 5, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1000000, 25000, 0.0025f, new Vector3(0, 0, 0), 7, this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(200000, 125000, 0.01f, 2, new Vector3(0, 0, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 125000, 0.02f, 2, new Vector3(0, 0, 0), this);

            // rrx is the default camera target, kept only if no player with factionName "player"
            // is placed below.
            Vector3 rrx = new Vector3(1250000, 0, 0);

            systemGame.lookAtPoint = rrx;

            float ang = MathHelper.PiOver4;

            // numPlayers drops by one only when the player at index 1 is an observer. Observers at
            // other indices still count toward the angular spacing.
            int numPlayers = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    numPlayers--;
                }
            }

            // Players are visited in list order, and each placed faction takes the next angle.
            // Neutral players and observers get no starting units and do not advance the angle.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    // The start position lies on a 1,500,000 radius circle in the XZ plane. For
                    // the first placed faction, ang is PiOver4, which gives about (1,060,660, 0,
                    // 1,060,660).
                    rrx.X = 1500000 * (float)Math.Cos(ang);
                    rrx.Y = 0;
                    rrx.Z = 1500000 * (float)Math.Sin(ang);
                    AddStartingUnits(game1.level1.players[i], rrx, ang);
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        // The step is a full turn divided by numPlayers - 1. With four players
                        // where index 0 is neutral, the step is 2π/3, so the three factions start
                        // at 45, 165 and 285 degrees.
                        ang += MathHelper.TwoPi / (numPlayers-1);
                    }
                    if (game1.level1.players[i].factionName == "player")
                    {
                        // Vector3 is a value type, so lookAtPoint keeps this position and is not
                        // moved by later changes to rrx.
                        systemGame.lookAtPoint = rrx;
                    }
                }
                // This shift runs for every player, placed or not. rrx's components are reassigned
                // before the next placement.
                rrx += new Vector3(100000f, 0, 0);
            }
            Random ji = new Random(game1.RandomSeed());
        }




        /// <summary>
        /// Preset 2 puts a large gas giant at the origin, surrounded by six moons in three opposite
        /// pairs and triple-belt scrap clusters mirrored through the origin. Start positions lie on
        /// a 1,700,000 radius circle beginning at angle 0. The sun is farther away than in preset
        /// 1, which also changes its size and the light factor.
        /// </summary>
        public void InitPreset2(Game1 game1, string owner)
        {
            distanceToSun = 250000000f;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f)
                , 5000000000f / distanceToSun, 0);

            Vector3 sunPos;
            sunPos = new Vector3(0.8f, 0.05f, -0.5f);
                sunPos.Normalize();

                // As in preset 1, this billboard replaces the first one. With distanceToSun at
                // 250,000,000, its size is 5e9 * 2000 / 250,000,000 = 40,000.
                Sun = new SunBillboardEffect();
                Sun.Initialize(game1, distanceToSun * sunPos
                    , 5000000000f * (2000 / distanceToSun), 0);


                float cs;
                // The divisor here is 25,000,000, so a systemWidth of 3,000,000 gives cs = 0.24
                // and a dimmer system than the same width in preset 1.
                cs = (float)systemWidth * 2 / (distanceToSun * 0.1f);
                if (cs > 1)
                {
                    cs = 1;
                }
                // With cs = 0.24 the direct light is (0.346, 0.33, 0.29) and the ambient light is
                // 0.124.
                systemLight = new Vector3(0.525f, 0.5f, 0.375f) * cs + new Vector3(0.22f, 0.21f, 0.2f);
                systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * cs + new Vector3(0.1f, 0.1f, 0.1f);

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random roll = new Random(game1.RandomSeed());
            

            // The gas giant uses planetType 2, a much larger size (375) and a stronger atmosphere
            // than the moons. It is registered the same four ways as the moons.
            Planet ssp2 = new Planet();
            ssp2.planetType = 2;
            ssp2.atmosphereStrength = 0.5f;
            ssp2.owner = owner;
            ssp2.size = 375;
            ssp2.Initialize(game1, game1.Content, game1.GraphicsDevice,
                Vector3.Zero,
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            ssp2.objectName = "Gas Giant";
            game1.ActiveObjects.Add(ssp2);
            ssp2.currentSystem = this;
            objectGrid.AddID(ssp2);
            celestialBodies.Add(ssp2);


            Moon ssp = new Moon();
            ssp = new Moon();
            ssp.planetType = 0;
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.1f;
            ssp.size = 50;
            // Here objectName is set before Initialize, not after as in preset 1. Moon 1 (750,000,
            // 0, 2,000,000) mirrors moon 4, and moons 1 and 4 get the stronger 0.1 atmosphere.
            ssp.objectName = "moon 1";
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(750000, 0, 2000000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);

            ssp = new Moon();
            ssp.planetType = 0;
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.01f;
            ssp.size = 40;
            ssp.objectName = "moon 2";
            // Moon 2 at (2,000,000, 0, 750,000) mirrors moon 5 through the origin.
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(2000000, 0, 750000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);

            ssp = new Moon();
            ssp.planetType = 0;
            ssp.objectName = "moon 3";
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.01f;
            ssp.size = 50;
            // Moon 3 at (1,500,000, 0, -350,000) mirrors moon 6.
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(1500000, 0, -350000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);

            ssp = new Moon();
            ssp.planetType = 0;
            ssp.objectName = "moon 4";
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.1f;
            ssp.size = 50;
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-750000, 0, -2000000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);

            ssp = new Moon();
            ssp.planetType = 0;
            ssp.objectName = "moon 5";
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.01f;
            ssp.size = 40;
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-2000000, 0, -750000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);

            ssp = new Moon();
            ssp.planetType = 0;
            ssp.objectName = "moon 6";
            ssp.owner = owner;
            ssp.atmosphereStrength = 0.01f;
            ssp.size = 50;
            ssp.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-1500000, 0, 350000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(ssp);
            ssp.currentSystem = this;
            objectGrid.AddID(ssp);
            celestialBodies.Add(ssp);
            


            // Scrap is laid out in clusters of three overlapping belts whose centres are 50,000
            // apart, all at Y = -35,000. Each cluster has a twin with its X and Z negated.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(35000, 100000, 0.01f, 1f, new Vector3(1550000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(45000, 100000, 0.01f, 1f, new Vector3(1500000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(40000, 100000, 0.005f, 1f, new Vector3(1450000, -35000, 0), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(35000, 100000, 0.01f, 1f, new Vector3(-1550000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(45000, 100000, 0.01f, 1f, new Vector3(-1500000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(40000, 100000, 0.005f, 1f, new Vector3(-1450000, -35000, 0), this);

            // This cluster near (1,100,000, 0, -1,500,000) pairs with the one at (-1,100,000, 0,
            // 1,500,000) below.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(60000, 100000, 0.01f, 1f, new Vector3(1150000, -35000, -1500000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(60000, 100000, 0.01f, 1f, new Vector3(1100000, -35000, -1500000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(70000, 100000, 0.01f, 1f, new Vector3(1050000, -35000, -1500000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(60000, 100000, 0.01f, 1f, new Vector3(-1150000, -35000, 1500000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(60000, 100000, 0.01f, 1f, new Vector3(-1100000, -35000, 1500000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(70000, 100000, 0.01f, 1f, new Vector3(-1050000, -35000, 1500000), this);

            // The two corner clusters at (±1,500,000, 0, ±1,500,000) use the lower 0.005 value for
            // all three belts.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 100000, 0.005f, 1f, new Vector3(1550000, -35000, 1500000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 100000, 0.005f, 1f, new Vector3(1500000, -35000, 1500000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(60000, 100000, 0.005f, 1f, new Vector3(1450000, -35000, 1500000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 100000, 0.005f, 1f, new Vector3(-1550000, -35000, -1500000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 100000, 0.005f, 1f, new Vector3(-1500000, -35000, -1500000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(60000, 100000, 0.005f, 1f, new Vector3(-1450000, -35000, -1500000), this);

            // The three asteroid belts share the origin and first argument 812,500, inside the
            // moon ring. The innermost call's 0.15 is ten times preset 1's matching value.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(812500, 200000, 0.15f, new Vector3(0, 0, 0), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(812500, 100000, 0.015f, new Vector3(0, 0, 0), 5, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(812500, 25000, 0.0025f, new Vector3(0, 0, 0), 7, this);

            Vector3 rrx = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = rrx;

            // Placement starts on the +X axis, unlike preset 1's 45 degrees.
            float ang = 0f;


            // The same observer-at-index-1 adjustment as preset 1 applies here.
            int numPlayers = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    numPlayers--;
                }
            }





            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    // With three players where index 0 is neutral, the step is 2π/2 = π. The two
                    // factions start at (1,700,000, 0, 0) and about (-1,700,000, 0, 0).
                    rrx.X = 1700000 * (float)Math.Cos(ang);
                    rrx.Y = 0;
                    rrx.Z = 1700000 * (float)Math.Sin(ang);
                    AddStartingUnits(game1.level1.players[i], rrx, ang);

                    // The guard tests the full player count, not numPlayers.
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        ang += MathHelper.TwoPi / (numPlayers-1);
                    }
                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = rrx;
                    }
                }

                // As in preset 1, this shift happens for every player, and the next placement
                // overwrites all three components.
                rrx += new Vector3(100000f, 0, 0);
            }
        }
    }

}
