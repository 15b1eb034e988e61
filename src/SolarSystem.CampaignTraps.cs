/*
 * Builds the opening scene of several campaign skirmish maps. Each method does the same first
 * steps. It places a sun and sets light levels from systemWidth. It then generates asteroids,
 * resets every non-neutral player's techLevel to 1, and calls AddRogueFleetUnits once for each
 * player that is neither neutral nor an observer, passing a spawn point and a waypoint. Trap2 also
 * sets constant cloud and fog values and moves the player's spawn to the origin. Trap3 and the two
 * MineField methods then scatter seeded lines of proximity mines and leave a gap around recorded
 * base positions. systemWidth and systemLength must be set before any of these is called, because
 * lighting, spawn corners and mine bounds all read them.
 */
namespace EmpyreanFrontier
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public partial class SolarSystem
    {
        /// <summary>
        /// Sets up a map with players in corners and no mines. The player starts at (-w/3, -w/3)
        /// and is given the opposite corner as its waypoint. enemy1 sits at (w/3, -w/3) and any
        /// other faction at (-w/3, w/3); here w is systemWidth.
        /// </summary>
        public void InitCampaignSkirmishTrap1(Game1 game1, string owner)
        {
            // This is set first because both the sun placement and the lightScale formula below
            // read distanceToSun.
            this.distanceToSun = 1.5E+08f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
            Vector3 v = new Vector3(0.8f, 0.05f, -0.5f);
            // The raw direction has length about 0.945. After normalizing, distanceToSun * v has
            // length exactly distanceToSun, about (1.27E+08, 7.9E+06, -7.9E+07).
            v.Normalize();
            this.Sun = new SunBillboardEffect();
            // this.Sun keeps this second instance. Its third argument works out to 5E+09 * 2000 /
            // 1.5E+08, about 66,667.
            this.Sun.Initialize(game1, this.distanceToSun * v, 5E+09f * (2000f / this.distanceToSun), 0);
            // lightScale scales sun lighting with map size and is capped at 1. For example,
            // systemWidth 3,000,000 gives 6,000,000 / 15,000,000 = 0.4. Any width of 7,500,000 or
            // more gives full strength.
            float lightScale = ((float)this.systemWidth * 2f) / (this.distanceToSun * 0.1f);
            if (lightScale > 1.0)
            {
                lightScale = 1f;
            }
            // With lightScale = 0.4 the light is about (0.43, 0.41, 0.35). At lightScale = 1 it
            // reaches (0.745, 0.71, 0.575), and at lightScale = 0 it stays at the base (0.22, 0.21,
            // 0.2).
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            // The ambient term runs from 0.1 at lightScale = 0 to 0.2 at lightScale = 1 on every
            // channel.
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                // Observers are reset too, because only factionName is tested here. Neutral
                // players keep their existing techLevel.
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            var rand = new Random(game1.RandomSeed());
            Vector3 vector = new Vector3(1250000f, 0f, 0f);
            // pi / 4, or 45 degrees, the same value Trap2 writes as Math.PI / 4.0.
            float orbitalRotation = MathHelper.PiOver4;
            int totalSpawnCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1)
                {
                    totalSpawnCount--;
                }
            }
            Vector3 spawnCenter = new Vector3(0f, 0f, 0f);
            Vector3 WayPointCenter = new Vector3(0f, 0f, 0f);
            // spawnCenter and WayPointCenter are reused across iterations and only X and Z are
            // ever written, so Y stays 0. Vector3 is a struct, so each AddRogueFleetUnits call
            // receives its own copy.
            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                // Neutral players and players whose factionType is "observer" get no fleet. The
                // observer test applies at any index, unlike the counter loop above.
                if (game1.level1.players[k].factionName != "neutral" && game1.level1.players[k].factionType != "observer")
                {
                    if (game1.level1.players[k].factionName == "player")
                    {
                        // systemWidth is an int, so this is integer division. With systemWidth
                        // 3,000,000 the spawn is (-1,000,000, 0, -1,000,000) and the waypoint is
                        // (1,000,000, 0, 1,000,000). Both axes are taken from systemWidth.
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                        // The camera target follows the player's spawn. If several players are
                        // named "player", the last one processed wins. If none is, lookAtPoint is
                        // left unchanged.
                        this.systemGame.lookAtPoint = spawnCenter;
                    }
                    else if (game1.level1.players[k].factionName == "enemy1")
                    {
                        // enemy1's waypoint is set to its own spawn point, so the fleet gets its
                        // corner (w/3, -w/3) for both arguments.
                        spawnCenter.X = this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = -this.systemWidth / 3;
                    }
                    else
                    {
                        // Every faction name other than "player" and "enemy1" lands here. All such
                        // players share the (-w/3, w/3) corner, again with the waypoint equal to
                        // the spawn.
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = this.systemWidth / 3;
                        WayPointCenter.X = -this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                    }
                    this.AddRogueFleetUnits(game1.level1.players[k], spawnCenter, WayPointCenter, orbitalRotation);
                }
            }
        }

        /// <summary>
        /// Uses Trap1's sun, lighting, asteroid and tech steps and adds constant cloud and fog
        /// values. The player's fleet starts at the origin instead of a corner; the enemy1 and
        /// other-faction corners match Trap1.
        /// </summary>
        public void InitCampaignSkirmishTrap2(Game1 game1, string owner)
        {
            this.distanceToSun = 1.5E+08f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
            Vector3 v = new Vector3(0.8f, 0.05f, -0.5f);
            v.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * v, 5E+09f * (2000f / this.distanceToSun), 0);
            // The formula matches Trap1: systemWidth 3,000,000 gives 0.4, and widths of 7,500,000
            // or more are capped at 1.
            float lightScale = ((float)this.systemWidth * 2f) / (this.distanceToSun * 0.1f);
            if (lightScale > 1.0)
            {
                lightScale = 1f;
            }
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);
            //some cloudy stuff
            this.systemCloudColor = new Vector3(0.25f, 0.25f, 0.25f);
            // The cloud and fog values are fixed constants and, unlike the light vectors, are not
            // scaled by lightScale.
            this.systemCloudStrength = 0.5f;
            this.systemFogColor = new Vector3(0.5f, 0.5f, 0.5f);
            // The fog colour is a mid grey, twice the cloud colour on each channel.
            this.systemFogStrength = 0.5f;

            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            var rand = new Random(game1.RandomSeed());
            Vector3 vector = new Vector3(1250000f, 0f, 0f);
            float orbitalRotation = (float)(Math.PI / 4.0);
            int totalSpawnCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1)
                {
                    totalSpawnCount--;
                }
            }
            Vector3 spawnCenter = new Vector3(0f, 0f, 0f);
            Vector3 WayPointCenter = new Vector3(0f, 0f, 0f);
            // Same selection as Trap1: one AddRogueFleetUnits call for each player that is neither
            // neutral nor an observer.
            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                if (game1.level1.players[k].factionName != "neutral" && game1.level1.players[k].factionType != "observer")
                {
                    if (game1.level1.players[k].factionName == "player")
                    {
                        // The player starts at the map centre. Its waypoint is (w/2.5, 0, w/2.5),
                        // which for systemWidth 3,000,000 is (1,200,000, 0, 1,200,000). That
                        // coordinate uses float division, unlike the integer /3 corners.
                        spawnCenter.X = 0f;
                        spawnCenter.Z = 0f;
                        WayPointCenter.X = (float)this.systemWidth / 2.5f;
                        WayPointCenter.Z = (float)this.systemWidth / 2.5f;
                        // The camera target is the origin here, because spawnCenter was just
                        // zeroed for the player.
                        this.systemGame.lookAtPoint = spawnCenter;
                    }
                    else if (game1.level1.players[k].factionName == "enemy1")
                    {
                        // These corners still use integer division, so a systemWidth of 1,000,000
                        // gives 333,333 rather than 333,333.33.
                        spawnCenter.X = this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = -this.systemWidth / 3;
                    }
                    else
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = this.systemWidth / 3;
                        WayPointCenter.X = -this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                    }
                    this.AddRogueFleetUnits(game1.level1.players[k], spawnCenter, WayPointCenter, orbitalRotation);
                }
            }
        }

        /// <summary>
        /// Runs Trap1's setup and then adds a mine field. Thirty random lines of 1 to 9 enemy1
        /// proximity mines are attempted. A mine is dropped if it falls on or outside the map edge,
        /// lies within 500,000 of the player's spawn or waypoint, or lies within 50,000 of an
        /// existing proximityMine1.
        /// </summary>
        public void InitCampaignSkirmishTrap3(Game1 game1, string owner)
        {
            this.distanceToSun = 1.5E+08f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
            Vector3 v = new Vector3(0.8f, 0.05f, -0.5f);
            v.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * v, 5E+09f * (2000f / this.distanceToSun), 0);
            float lightScale = ((float)this.systemWidth * 2f) / (this.distanceToSun * 0.1f);
            if (lightScale > 1.0)
            {
                lightScale = 1f;
            }
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            // The generator is seeded from game1.RandomSeed(). A repeated seed therefore
            // reproduces the same line centres, angles and lengths, as long as the draws below
            // stay in the same order.
            Random rand = new Random(game1.RandomSeed());
            Vector3 vector = new Vector3(1250000f, 0f, 0f);
            float orbitalRotation = MathHelper.PiOver4;
            int totalSpawnCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1)
                {
                    totalSpawnCount--;
                }
            }
            // Filled inside the spawn loop and read by the mine loop. Fleets must therefore be
            // placed before mines, or no area would be kept clear.
            List<Vector3> playerBasePositions = new List<Vector3>();
            Vector3 spawnCenter = new Vector3(0f, 0f, 0f);
            Vector3 WayPointCenter = new Vector3(0f, 0f, 0f);
            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                if (game1.level1.players[k].factionName != "neutral" && game1.level1.players[k].factionType != "observer")
                {
                    if (game1.level1.players[k].factionName == "player")
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                        this.systemGame.lookAtPoint = spawnCenter;
                    }
                    else if (game1.level1.players[k].factionName == "enemy1")
                    {
                        spawnCenter.X = this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = -this.systemWidth / 3;
                    }
                    else
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = this.systemWidth / 3;
                        WayPointCenter.X = -this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                    }
                    this.AddRogueFleetUnits(game1.level1.players[k], spawnCenter, WayPointCenter, orbitalRotation);
                    // Only the "player" faction's spawn and waypoint are recorded here. List.Add
                    // stores copies of the structs, so later changes to spawnCenter in this loop
                    // don't alter the stored entries.
                    if (game1.level1.players[k].factionName == "player")
                    {
                        playerBasePositions.Add(spawnCenter);
                        playerBasePositions.Add(WayPointCenter);
                    }
                }
            }
            var minePosition = new Vector3(0f, 0f, 500000f);
            var randomAngle = 0f;
            int numberOfMines = 10;
            // Exactly 30 lines are attempted. The number of mines actually placed varies, because
            // out-of-bounds or crowded positions are dropped one by one.
            for (var i = 0; i < 30; i++)
            {
                // Each line's direction is drawn uniformly from [0, 2π) in the XZ plane.
                randomAngle = (float)(rand.NextDouble() * Math.PI * 2);

                // The upper bound of Random.Next is exclusive, so the line centre lies in [-w/2,
                // w/2) by [-l/2, l/2). Next throws ArgumentOutOfRangeException if systemWidth or
                // systemLength is negative.
                minePosition = new Vector3(rand.Next(-this.systemWidth / 2, this.systemWidth / 2), 0f, rand.Next(-this.systemLength / 2, this.systemLength / 2));
                // Next(1, 10) returns 1 to 9 and never 10.
                numberOfMines = rand.Next(1, 10);
                for (var j = 0; j < numberOfMines; j++)
                {
                    Vector3 currentMine = new Vector3(0f, 0f, 0f);
                    // Mines are spaced 75,000 apart along the direction, offset by the integer
                    // step j - n/2. For n = 5 the steps run -2..2, so the line is centred on
                    // minePosition. For n = 4 they run -2..1, leaving the line one step
                    // off-centre. The largest step is 4, giving 300,000.
                    currentMine.X = 75000 * (j - numberOfMines / 2) * (float)Math.Cos(randomAngle);
                    currentMine.Y = 0f;
                    currentMine.Z = 75000 * (j - numberOfMines / 2) * (float)Math.Sin(randomAngle);
                    currentMine += minePosition;

                    // A mine on or past any edge is skipped, not clamped. With systemWidth 0 every
                    // mine is skipped, because any X is either <= 0 or >= 0.
                    if (currentMine.X <= -this.systemWidth / 2 || currentMine.X >= this.systemWidth / 2 ||
                        currentMine.Z <= -this.systemLength / 2 || currentMine.Z >= this.systemLength / 2)
                    {
                        continue;
                    }

                    var closeToBase = false;
                    var closeToMine = false;
                    for (var l = 0; l < playerBasePositions.Count; l++)
                    {
                        // Example: with the player spawn at (-1,000,000, 0, -1,000,000), a mine at
                        // (-700,000, 0, -800,000) is about 360,555 away. That is under 500,000, so
                        // the mine is skipped. The loop does not stop at the first match; the flag
                        // simply stays true.
                        if(Vector3.Distance(currentMine, playerBasePositions[l]) < 500000)
                        {
                            closeToBase = true;
                        }
                    }
                    for (var l = 0; l < game1.ActiveProjectiles.Count; l++)
                    {
                        // Only entries already in game1.ActiveProjectiles with projectileType
                        // "proximityMine1" count. Neighbours in one line are 75,000 apart, which
                        // is more than 50,000, so they cannot block each other.
                        if (game1.ActiveProjectiles[l].projectileType == "proximityMine1" && Vector3.Distance(currentMine, game1.ActiveProjectiles[l].position) < 50000)
                        {
                            closeToMine = true;
                        }
                    }
                    if (!closeToBase && !closeToMine)
                    {
                        // Owned by enemy1. The two numeric arguments are passed as given for every
                        // mine.
                        this.PlaceProximityMine(game1, "enemy1", currentMine, 10000f, 175000f);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same scene as InitCampaignSkirmishTrap1, step for step. That covers the sun,
        /// lighting, asteroids and techLevel 1 for non-neutral players, plus one rogue fleet per
        /// non-neutral, non-observer player at the same corners. No mines are placed.
        /// </summary>
        public void InitCampaignSkirmishTrapSpecialFighter(Game1 game1, string owner)
        {
            this.distanceToSun = 1.5E+08f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
            Vector3 v = new Vector3(0.8f, 0.05f, -0.5f);
            v.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * v, 5E+09f * (2000f / this.distanceToSun), 0);
            float lightScale = ((float)this.systemWidth * 2f) / (this.distanceToSun * 0.1f);
            if (lightScale > 1.0)
            {
                lightScale = 1f;
            }
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Random rand = new Random(game1.RandomSeed());
            Vector3 vector = new Vector3(1250000f, 0f, 0f);
            float orbitalRotation = MathHelper.PiOver4;
            int totalSpawnCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1)
                {
                    totalSpawnCount--;
                }
            }
            Vector3 spawnCenter = new Vector3(0f, 0f, 0f);
            Vector3 WayPointCenter = new Vector3(0f, 0f, 0f);
            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                if (game1.level1.players[k].factionName != "neutral" && game1.level1.players[k].factionType != "observer")
                {
                    if (game1.level1.players[k].factionName == "player")
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                        this.systemGame.lookAtPoint = spawnCenter;
                    }
                    else if (game1.level1.players[k].factionName == "enemy1")
                    {
                        spawnCenter.X = this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = -this.systemWidth / 3;
                    }
                    else
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = this.systemWidth / 3;
                        WayPointCenter.X = -this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                    }
                    // As in Trap1, enemy1 and the other factions receive their own corner as both
                    // spawn and waypoint.
                    this.AddRogueFleetUnits(game1.level1.players[k], spawnCenter, WayPointCenter, orbitalRotation);
                }
            }
        }
        /// <summary>
        /// Runs the same steps as InitCampaignSkirmishTrap3. Trap1's scene is followed by up to 30
        /// seeded lines of enemy1 proximity mines, each kept 500,000 from the player's spawn and
        /// waypoint and 50,000 from existing proximityMine1 projectiles.
        /// </summary>
        public void InitCampaignSkirmishMineField1_1(Game1 game1, string owner)
        {
            this.distanceToSun = 1.5E+08f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
            Vector3 v = new Vector3(0.8f, 0.05f, -0.5f);
            v.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * v, 5E+09f * (2000f / this.distanceToSun), 0);
            float lightScale = ((float)this.systemWidth * 2f) / (this.distanceToSun * 0.1f);
            if (lightScale > 1.0)
            {
                lightScale = 1f;
            }
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Random rand = new Random(game1.RandomSeed());
            Vector3 vector = new Vector3(1250000f, 0f, 0f);
            float orbitalRotation = MathHelper.PiOver4;
            int totalSpawnCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1)
                {
                    totalSpawnCount--;
                }
            }
            // Holds only the player's spawn and waypoint. Mines may therefore sit right beside the
            // enemy1 and other-faction corners.
            List<Vector3> playerBasePositions = new List<Vector3>();
            Vector3 spawnCenter = new Vector3(0f, 0f, 0f);
            Vector3 WayPointCenter = new Vector3(0f, 0f, 0f);
            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                if (game1.level1.players[k].factionName != "neutral" && game1.level1.players[k].factionType != "observer")
                {
                    if (game1.level1.players[k].factionName == "player")
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                        this.systemGame.lookAtPoint = spawnCenter;
                    }
                    else if (game1.level1.players[k].factionName == "enemy1")
                    {
                        spawnCenter.X = this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = -this.systemWidth / 3;
                    }
                    else
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = this.systemWidth / 3;
                        WayPointCenter.X = -this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                    }
                    this.AddRogueFleetUnits(game1.level1.players[k], spawnCenter, WayPointCenter, orbitalRotation);
                    if (game1.level1.players[k].factionName == "player")
                    {
                        playerBasePositions.Add(spawnCenter);
                        playerBasePositions.Add(WayPointCenter);
                    }
                }
            }
            var minePosition = new Vector3(0f, 0f, 500000f);
            var randomAngle = 0f;
            int numberOfMines = 10;
            for (var i = 0; i < 30; i++)
            {
                randomAngle = (float)(rand.NextDouble() * Math.PI * 2);

                // The centre is drawn before the mine count, so the sequence of random draws
                // matches Trap3's. The same seed produces the same candidate positions.
                minePosition = new Vector3(rand.Next(-this.systemWidth / 2, this.systemWidth / 2), 0f, rand.Next(-this.systemLength / 2, this.systemLength / 2));
                numberOfMines = rand.Next(1, 10);
                for (var j = 0; j < numberOfMines; j++)
                {
                    Vector3 currentMine = new Vector3(0f, 0f, 0f);
                    currentMine.X = 75000 * (j - numberOfMines / 2) * (float)Math.Cos(randomAngle);
                    currentMine.Y = 0f;
                    currentMine.Z = 75000 * (j - numberOfMines / 2) * (float)Math.Sin(randomAngle);
                    currentMine += minePosition;

                    // Bounds are exclusive on every side, as in Trap3. For systemWidth 3,000,000,
                    // X must lie strictly between -1,500,000 and 1,500,000.
                    if (currentMine.X <= -this.systemWidth/2 || currentMine.X >= this.systemWidth/2 ||
                        currentMine.Z <= -this.systemLength/2 || currentMine.Z >= this.systemLength/2)
                    {
                        continue;
                    }

                    var closeToBase = false;
                    var closeToMine = false;
                    for (var l = 0; l < playerBasePositions.Count; l++)
                    {
                        // The 500,000 radius is measured in full 3D. Every recorded point and
                        // every mine has Y = 0, so in practice this is a flat distance in the XZ
                        // plane.
                        if(Vector3.Distance(currentMine, playerBasePositions[l]) < 500000)
                        {
                            closeToBase = true;
                        }
                    }
                    for (var l = 0; l < game1.ActiveProjectiles.Count; l++)
                    {
                        if (game1.ActiveProjectiles[l].projectileType == "proximityMine1" && Vector3.Distance(currentMine, game1.ActiveProjectiles[l].position) < 50000)
                        {
                            closeToMine = true;
                        }
                    }
                    if (!closeToBase && !closeToMine)
                    {
                        // enemy1 owns these mines, and the same two numeric arguments as Trap3 are
                        // passed.
                        this.PlaceProximityMine(game1, "enemy1", currentMine, 10000f, 175000f);
                    }
                }
            }
        }

        /// <summary>
        /// Works like MineField1_1, with two differences. The mines are owned by "neutral", and the
        /// clear zone covers both the player's and enemy1's spawn and waypoint.
        /// </summary>
        public void InitCampaignSkirmishMineField1_2(Game1 game1, string owner)
        {
            this.distanceToSun = 1.5E+08f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
            Vector3 v = new Vector3(0.8f, 0.05f, -0.5f);
            v.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * v, 5E+09f * (2000f / this.distanceToSun), 0);
            float lightScale = ((float)this.systemWidth * 2f) / (this.distanceToSun * 0.1f);
            if (lightScale > 1.0)
            {
                lightScale = 1f;
            }
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightScale + new Vector3(0.1f, 0.1f, 0.1f);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Random rand = new Random(game1.RandomSeed());
            Vector3 vector = new Vector3(1250000f, 0f, 0f);
            float orbitalRotation = MathHelper.PiOver4;
            int totalSpawnCount = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1)
                {
                    totalSpawnCount--;
                }
            }
            List<Vector3> playerBasePositions = new List<Vector3>();
            Vector3 spawnCenter = new Vector3(0f, 0f, 0f);
            Vector3 WayPointCenter = new Vector3(0f, 0f, 0f);
            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                if (game1.level1.players[k].factionName != "neutral" && game1.level1.players[k].factionType != "observer")
                {
                    if (game1.level1.players[k].factionName == "player")
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                        this.systemGame.lookAtPoint = spawnCenter;
                    }
                    else if (game1.level1.players[k].factionName == "enemy1")
                    {
                        spawnCenter.X = this.systemWidth / 3;
                        spawnCenter.Z = -this.systemWidth / 3;
                        WayPointCenter.X = this.systemWidth / 3;
                        WayPointCenter.Z = -this.systemWidth / 3;
                    }
                    else
                    {
                        spawnCenter.X = -this.systemWidth / 3;
                        spawnCenter.Z = this.systemWidth / 3;
                        WayPointCenter.X = -this.systemWidth / 3;
                        WayPointCenter.Z = this.systemWidth / 3;
                    }
                    this.AddRogueFleetUnits(game1.level1.players[k], spawnCenter, WayPointCenter, orbitalRotation);

                    // enemy1's spawn and waypoint are the same point, so that point is added
                    // twice. With one player and one enemy1, the list holds four entries covering
                    // three distinct points.
                    if (game1.level1.players[k].factionName == "player" || game1.level1.players[k].factionName == "enemy1")
                    {
                        playerBasePositions.Add(spawnCenter);
                        playerBasePositions.Add(WayPointCenter);
                    }
                }
            }
            var minePosition = new Vector3(0f, 0f, 500000f);
            var randomAngle = 0f;
            int numberOfMines = 10;
            for (var i = 0; i < 30; i++)
            {
                randomAngle = (float)(rand.NextDouble() * Math.PI * 2);

                // Same cluster-centre draw as the other mine fields. A cluster may start anywhere
                // on the map, including inside a clear zone; single mines are filtered afterwards.
                minePosition = new Vector3(rand.Next(-this.systemWidth / 2, this.systemWidth / 2), 0f, rand.Next(-this.systemLength / 2, this.systemLength / 2));
                numberOfMines = rand.Next(1, 10);
                for (var j = 0; j < numberOfMines; j++)
                {
                    Vector3 currentMine = new Vector3(0f, 0f, 0f);
                    currentMine.X = 75000 * (j - numberOfMines / 2) * (float)Math.Cos(randomAngle);
                    currentMine.Y = 0f;
                    currentMine.Z = 75000 * (j - numberOfMines / 2) * (float)Math.Sin(randomAngle);
                    currentMine += minePosition;
                    // Mines on or past an edge are dropped individually, so a line near the border
                    // can lose its end mines while keeping the rest.
                    if (currentMine.X <= -this.systemWidth / 2 || currentMine.X >= this.systemWidth / 2 ||
                         currentMine.Z <= -this.systemLength / 2 || currentMine.Z >= this.systemLength / 2)
                    {
                        continue;
                    }

                    var closeToBase = false;
                    var closeToMine = false;
                    for (var l = 0; l < playerBasePositions.Count; l++)
                    {
                        // With systemWidth 3,000,000, enemy1's corner (1,000,000, 0, -1,000,000)
                        // now also clears a 500,000 radius. A mine at (1,200,000, 0, -700,000) is
                        // about 360,555 away and is skipped.
                        if (Vector3.Distance(currentMine, playerBasePositions[l]) < 500000)
                        {
                            closeToBase = true;
                        }
                    }
                    for (var l = 0; l < game1.ActiveProjectiles.Count; l++)
                    {
                        // Neutral mines are spaced against every existing proximityMine1 in the
                        // projectile list, whoever owns it.
                        if (game1.ActiveProjectiles[l].projectileType == "proximityMine1" && Vector3.Distance(currentMine, game1.ActiveProjectiles[l].position) < 50000)
                        {
                            closeToMine = true;
                        }
                    }
                    if (!closeToBase && !closeToMine)
                    {
                        // The owner is "neutral" here, unlike the enemy1-owned mines of Trap3 and
                        // MineField1_1. Placement rules and numeric arguments are otherwise the
                        // same.
                        this.PlaceProximityMine(game1, "neutral", currentMine, 10000f, 175000f);
                    }
                }
            }
        }
    }
}
