/*
 * Builds three battle maps for a SolarSystem: the Wreckers skirmish base and strongholds 2 and 3.
 * Each method follows the same order. It sets distanceToSun, places the sun billboard, derives
 * systemLight and systemLightA from that distance and systemWidth, and puts every non-neutral
 * player at tech level 1. It then lays scrap belts through systemGame.level1.asteroidGenerator and
 * places prebuilt scrap turrets or moons, registering each in game1.ActiveObjects and objectGrid.
 * Last, it spawns a fleet for each non-neutral, non-observer player on a ring around the origin
 * and sets the camera's lookAtPoint.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace EmpyreanFrontier
{
	/// <summary>
	/// This class defines a solar system, its planets, suns, asteroids, locations, etc
	/// The Init methods of this class start the solar systems for the
	/// singleplayer missions and multiplayer fighting
	/// </summary>
	public partial class SolarSystem
	{
        /// <summary>
        /// Sets up the Wreckers base skirmish: four groups of concentric scrap belts around a point
        /// below the origin, six neutral turrets on an outer ring, three enemy1 turrets on an inner
        /// ring, and player fleets on a ring at radius 1,500,000.
        /// </summary>
        public void InitCampaignSkirmishWreckersBase1(Game1 game1, string owner)
        {
            // distanceToSun must be set first, because the sun placement and the ambient
            // multiplier below both read it.
            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 difSun = new Vector3(0.8f, 0.05f, -0.5f);
            // The direction (0.8, 0.05, -0.5) has length about 0.945. Normalizing it to length 1
            // means the sun placed on the next lines sits exactly distanceToSun from the origin.
            difSun.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * difSun, 5000000000.0f * (2000 / distanceToSun), 0);

            // Compares twice the system width with a tenth of the sun distance. For example, with
            // systemWidth 3,000,000 and distanceToSun 150,000,000, ambiMult is 6,000,000 /
            // 15,000,000 = 0.4.
            float ambiMult = (systemWidth * 2) / (distanceToSun * 0.1f);

            // Capping at 1 keeps the distance-scaled part of the light from growing past its full
            // value on wide maps.
            if (ambiMult > 1)
            {
                ambiMult = 1;
            }

            // With ambiMult at most 1, systemLight tops out at (0.745, 0.71, 0.575). With ambiMult
            // 0.4 it comes to (0.43, 0.41, 0.35). systemLightA rises from a 0.1 base toward 0.2.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * ambiMult + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * ambiMult + new Vector3(0.1f, 0.1f, 0.1f);

            // Every player whose factionName is not "neutral" is set to tech level 1, observers
            // included.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random r1 = new Random(game1.RandomSeed());

            // The belts come in four groups of three, all centred on (0, -35000, 0). Within a
            // group the first two arguments stay the same and only the third changes. The groups
            // step outward through 250,000, 400,000, 550,000 and 1,000,000.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(250000, 175000, 0.75f / 200, 1f,
            new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(250000, 175000, 1.50f / 200, 1f,
            new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(250000, 175000, 1.50f / 200, 1f,
            new Vector3(0, -35000, 0), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000, 175000, 0.50f / 200, 1f,
            new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000, 175000, 1.00f / 200, 1f,
            new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000, 175000, 1.00f / 200, 1f,
            new Vector3(0, -35000, 0), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(550000, 200000, 0.375f / 200, 1f,
            new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(550000, 200000, 0.75f / 200, 1f,
            new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(550000, 200000, 0.75f / 200, 1f,
            new Vector3(0, -35000, 0), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(1000000, 500000, 0.75f / 200, 1f,
            new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(1000000, 500000, 1.50f / 200, 1f,
            new Vector3(0, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(1000000, 500000, 1.50f / 200, 1f,
            new Vector3(0, -35000, 0), this);

            Vector3 pos = new Vector3(1250000, 0, 0);
            float rot = (float)Math.PI / 4;

            // Six neutral turrets sit at radius 900,000. They start at 45 degrees and step 60
            // degrees, giving 45, 105, 165, 225, 285 and 345 degrees.
            for (int i = 0; i < 6; i++)
            {
                pos.X = (float)Math.Cos(rot) * (900000);
                pos.Y = 0;
                pos.Z = (float)Math.Sin(rot) * (900000);

                // Each turret is initialized at the ring point with the shared orientation and a
                // fresh index from FindNextNewIndex. It is then marked fully built and always
                // drawn.
                CapScrapTurret ct = new CapScrapTurret();
                ct.owner = "neutral";
                ct.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                ct.percentBuilt = 100;
                ct.alwaysDraws = true;
                // Scaling after Initialize halves whatever mining and pull values Initialize left
                // on the turret. Setting them before the call would not be guaranteed to survive
                // it.
                ct.miningRate *= 0.5f;
                ct.pullSpeed *= 0.5f;
                // The turret is added to the game's active objects and given this system as
                // currentSystem before objectGrid.AddID indexes it.
                game1.ActiveObjects.Add(ct);
                ct.currentSystem = this;
                objectGrid.AddID(ct);

                // A small belt is laid 35,000 below each neutral turret, centred on its X and Z.
                systemGame.level1.asteroidGenerator.CreateScrapBelt(30000, 25000, 1.00f / 200, 1f,
                new Vector3(pos.X, -35000, pos.Z), this);

                // The angle advances only when players.Count is not exactly 1. With a single
                // player, all six turrets land at 45 degrees.
                if ((game1.level1.players.Count - 1) != 0)
                rot +=(float)Math.PI / 3;
            }

            rot = 0;

            // Three enemy1 turrets sit at radius 450,000, starting at 0 and stepping 120 degrees:
            // 0, 120 and 240 degrees. They use the same setup and halved rates as the neutral
            // ring, but get no belt of their own.
            for (int i = 0; i < 3; i++)
            {
                pos.X = (float)Math.Cos(rot) * (450000);
                pos.Y = 0;
                pos.Z = (float)Math.Sin(rot) * (450000);

                CapScrapTurret ct = new CapScrapTurret();
                ct.owner = "enemy1";
                ct.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                ct.percentBuilt = 100;
                ct.alwaysDraws = true;
                ct.miningRate *= 0.5f;
                ct.pullSpeed *= 0.5f;
                game1.ActiveObjects.Add(ct);
                ct.currentSystem = this;
                objectGrid.AddID(ct);

                if ((game1.level1.players.Count - 1) != 0)
                rot += (float)Math.PI * 2/3;
            }

            // Vector3 is a struct, so lookAtPoint keeps (1,250,000, 0, 0). Later changes to pos in
            // the spawn loop do not move the camera in this method.
            pos = new Vector3(1250000, 0,0);
            systemGame.lookAtPoint = pos;

            // plCount drops by one only when the player at index 1 is an observer; observers at
            // other indices are not subtracted. It is the divisor for the spacing of the fleet
            // ring.
            int plCount = game1.level1.players.Count;

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    plCount--;
                }
            }

            // Fleets are spawned only for players that are neither neutral nor observers. Players
            // that are skipped leave rot unchanged.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
            if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer" )
            {
                // rot is not reset after the enemy ring. With more than one player it reaches 3 ×
                // 120 = 360 degrees, so the first fleet sits at about (1,500,000, 0, 0).
                pos.X = (float)Math.Cos(rot) * (1500000);
                pos.Y = 0;
                pos.Z = (float)Math.Sin(rot) * (1500000);

                // The ring point is passed for both position arguments, along with the current
                // angle.
                AddRogueFleetUnits(game1.level1.players[i], pos, pos, rot);

				if ((game1.level1.players.Count - 1) != 0)
				{
					// The step is 2π divided by plCount − 1. For example, 4 players with no
					// observer at index 1 give a step of 120 degrees; 3 players give 180 degrees.
					// The guard tests players.Count, not plCount.
					rot += (float)MathHelper.TwoPi / (plCount - 1);
				}
				}
				pos += new Vector3(100000, 0, 0);
			}
        }

        /// <summary>
        /// Sets up stronghold 2: scrap belts flanking the map on ±X, a 4×4 grid of turrets split
        /// between enemy1 and player, and fleets on a ring at radius 1,700,000.
        /// </summary>
        public void InitStronghold2(Game1 game1, string owner)
        {
            distanceToSun = 250000000;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 difSun = new Vector3(0.8f, 0.05f, -0.5f);
            difSun.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * difSun, 5000000000.0f * (2000 / distanceToSun), 0);

            float ambiMult = (systemWidth * 2) / (distanceToSun * 0.1f);

            if (ambiMult > 1)
            {
                ambiMult = 1;
            }

            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * ambiMult + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * ambiMult + new Vector3(0.1f, 0.1f, 0.1f);

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random r1 = new Random(game1.RandomSeed());
            // Integer division gives exact values here: 35,000, 45,000 and 40,000 for the first
            // argument and 100,000 for the second. The three belts on +X are mirrored by three on
            // −X.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(350000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(1350000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(450000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(1300000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000 / 10, 1000000 / 10, 1.00f / 200, 1f,
            new Vector3(1250000, -35000, 0), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(350000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(-1350000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(450000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(-1300000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000 / 10, 1000000 / 10, 1.00f / 200, 1f,
            new Vector3(-1250000, -35000, 0), this);

            // Sixteen turrets, one per cell of a 4×4 grid over the system's width and length.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    Vector3 pos = new Vector3(0, 0,0);

                    // (W/4)·i − W/2 + W/8 is the centre of the i-th quarter. With W = 4,000,000
                    // the X values are −1,500,000, −500,000, 500,000 and 1,500,000. Z is derived
                    // the same way from systemLength.
                    pos.X = (systemWidth / 4) * i - systemWidth/2 + systemWidth/8;
                    pos.Z = (systemLength / 4) * j - systemLength / 2 + systemLength / 8;

                    CapScrapTurret ct = new CapScrapTurret();

                    // The two columns on the negative X side belong to enemy1 and the two on the
                    // positive side to player, eight turrets each.
                    if (i < 2)
                    {
                        ct.owner = "enemy1";
                    }
                    else
                    {
                        ct.owner = "player";
                    }

                    ct.Initialize(game1, game1.Content, game1.GraphicsDevice, pos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    ct.percentBuilt = 100;
                    ct.alwaysDraws = true;
                    // Mining and pull rates are cut to a tenth, after Initialize as in the
                    // skirmish map.
                    ct.miningRate *= 0.1f;
                    ct.pullSpeed *= 0.1f;
                    game1.ActiveObjects.Add(ct);
                    ct.currentSystem = this;
                    objectGrid.AddID(ct);

                    // Each grid turret gets its own 100,000 by 100,000 belt, 35,000 below it.
                    systemGame.level1.asteroidGenerator.CreateScrapBelt(100000, 100000, 1.00f / 200, 1f,
                new Vector3(pos.X, -35000, pos.Z), this);
                }
            }

            // This is the camera's default, kept if no spawning player has factionName "player".
            Vector3 loc = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = loc;
            float rot = 0;

            int plCount = game1.level1.players.Count;

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    plCount--;
                }
            }

            // Same filtering and plCount spacing as the skirmish map, but rot starts at 0 here, so
            // the first fleet sits at (1,700,000, 0, 0).
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    loc.X = (float)Math.Cos(rot) * (1700000);
                    loc.Y = 0;
                    loc.Z = (float)Math.Sin(rot) * (1700000);

                    // The rotation argument is fixed at 0 here, unlike the skirmish map, which
                    // passes the ring angle.
                    AddRogueFleetUnits(game1.level1.players[i], loc, loc, 0);

                    if ((game1.level1.players.Count - 1) != 0)
                    {
                        rot += (float)MathHelper.TwoPi / (plCount - 1);
                    }

                    // The camera moves to the fleet of the player named "player". If several
                    // players share that name, the last one wins.
                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = loc;
                    }
                }
                loc += new Vector3(100000,0,0);
            }
        }

        /// <summary>
        /// Sets up stronghold 3: six moons owned by the given owner, scrap belts laid out in mirror
        /// image about Z = 0, and fleets on a ring at radius 1,700,000.
        /// </summary>
        public void InitStronghold3(Game1 game1, string owner)
        {
            distanceToSun = 250000000;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 difSun = new Vector3(0.8f, 0.05f, -0.5f);
            difSun.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * difSun, 5000000000.0f * (2000 / distanceToSun), 0);

            float ambiMult = (systemWidth * 2) / (distanceToSun * 0.1f);

            if (ambiMult > 1)
            {
                ambiMult = 1;
            }

            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * ambiMult + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * ambiMult + new Vector3(0.1f, 0.1f, 0.1f);

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            {
                // Every moon uses planetType 0 and atmosphereStrength 0.01 and takes the owner
                // passed into this method. Only size and position vary.
                Moon p = new Moon();
                p = new Moon();
                p.planetType = 0;
                p.owner = owner;
                p.atmosphereStrength = 0.01f;
                p.size = 40;
                // objectName is set after Initialize, so Initialize runs before the moon has its
                // name.
                p.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(800000, 0, 700000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                p.objectName = "moon 1";
                game1.ActiveObjects.Add(p);
                p.currentSystem = this;
                objectGrid.AddID(p);
                // Besides the active objects and the grid, each moon is also listed in
                // celestialBodies.
                celestialBodies.Add(p);
            }
            
           

             {
                Moon p = new Moon();
                p.planetType = 0;
                p.owner = owner;
                p.atmosphereStrength = 0.01f;
                p.size = 40;
                p.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(800000, 0, -700000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                p.objectName = "moon 2";
                game1.ActiveObjects.Add(p);
                p.currentSystem = this;
                objectGrid.AddID(p);
                celestialBodies.Add(p);
             }

             {
                Moon p = new Moon();
                p.planetType = 0;
                p.owner = owner;
                p.atmosphereStrength = 0.01f;
                p.size = 50;
                p.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-1100000, 0, 0), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                p.objectName = "moon 3";
                game1.ActiveObjects.Add(p);
                p.currentSystem = this;
                objectGrid.AddID(p);
                celestialBodies.Add(p);
             }
           

             {
                Moon p = new Moon();
                p.planetType = 0;
                p.owner = owner;
                p.atmosphereStrength = 0.01f;
                p.size = 60;
                // Moon 4 sits at the origin and is the largest, at size 60. Moons 1 and 2, and
                // moons 5 and 6, are mirror pairs across Z = 0.
                p.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                p.objectName = "moon 4";
                game1.ActiveObjects.Add(p);
                p.currentSystem = this;
                objectGrid.AddID(p);
                celestialBodies.Add(p);
             }


             {
                Moon p = new Moon();
                p.planetType = 0;
                p.owner = owner;
                p.atmosphereStrength = 0.01f;
                p.size = 40;
                p.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-800000, 0, 1000000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                p.objectName = "moon 5";
                game1.ActiveObjects.Add(p);
                p.currentSystem = this;
                objectGrid.AddID(p);
                celestialBodies.Add(p);
            }

             {
                Moon p = new Moon();
                p.planetType = 0;
                p.owner = owner;
                p.atmosphereStrength = 0.01f;
                p.size = 40;
                p.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-800000, 0, -1000000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                p.objectName = "moon 6";
                game1.ActiveObjects.Add(p);
                p.currentSystem = this;
                objectGrid.AddID(p);
                celestialBodies.Add(p);
            }
           



            // The belts lie along the X axis at 1,100,000/1,050,000 and 700,000/650,000. There are
            // triples at (400,000, ±300,000) and pairs at (−1,100,000 and −1,050,000, ±1,050,000),
            // so the layout mirrors across Z = 0.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(450000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(1100000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000 / 10, 1000000 / 10, 1.00f / 200, 1f,
            new Vector3(1050000, -35000, 0), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(450000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(700000, -35000, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000 / 10, 1000000 / 10, 1.00f / 200, 1f,
            new Vector3(650000, -35000, 0), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(350000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(400000, -35000, 300000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(450000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(400000, -35000, 300000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000 / 10, 1000000 / 10, 1.00f / 200, 1f,
            new Vector3(400000, -35000, 300000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(350000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(400000, -35000, -300000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(450000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(400000, -35000, -300000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000 / 10, 1000000 / 10, 1.00f / 200, 1f,
            new Vector3(400000, -35000, -300000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(450000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(-1100000, -35000, 1050000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000 / 10, 1000000 / 10, 1.00f / 200, 1f,
            new Vector3(-1050000, -35000, 1050000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(450000 / 10, 1000000 / 10, 2.00f / 200, 1f,
            new Vector3(-1100000, -35000, -1050000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(400000 / 10, 1000000 / 10, 1.00f / 200, 1f,
            new Vector3(-1050000, -35000, -1050000), this);

            // The camera defaults to (1,250,000, 0, 0) and is moved only if a fleet for "player"
            // is spawned below.
            Vector3 loc = new Vector3(1250000, 0,0);
            systemGame.lookAtPoint = loc;
            float rot = 0;


            int plCount = game1.level1.players.Count;

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    plCount--;
                }
            }

            // Same spawning rules as stronghold 2: rot starts at 0, the radius is 1,700,000, and
            // the fleet's rotation argument is fixed at 0.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer" )
                {
                    loc.X = (float)Math.Cos(rot) * (1700000);
                    loc.Y = 0;
                    loc.Z = (float)Math.Sin(rot) * (1700000);

                    AddRogueFleetUnits(game1.level1.players[i], loc, loc, 0);

					if ((game1.level1.players.Count - 1) != 0)
					{
						rot += (float)MathHelper.TwoPi / (plCount - 1);
					}

					// The camera follows the "player" fleet's ring point. Because loc is a struct
					// copy, later changes to loc do not move it.
					if (game1.level1.players[i].factionName == "player")
					{
						systemGame.lookAtPoint = loc;
					}
					}
				loc += new Vector3(100000, 0, 0);
			}

        }
    }
}
