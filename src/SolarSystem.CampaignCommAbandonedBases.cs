/*
 * Builds the starting scene for two skirmish maps: a sun billboard, lighting and fog values, tech
 * level 1 for every non-neutral player, ten scrap belts at random spots, a fixed layout of nebula
 * clusters, and one rogue fleet for each non-neutral, non-observer player. Both methods assign
 * directly to this instance's fields and to objects reached through game1 and systemGame,
 * including the camera's lookAtPoint. A single Random seeded from game1.RandomSeed() supplies both
 * the belt centers and the enemy2 fleet spot, so the order of draws fixes the layout for a given
 * seed. The two methods differ only in the last integer passed to each AddNebulaCluster call.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Steamworks;
#endregion

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// This method initilizes the star system for the Communtiy Battles campaign,
        /// skirmish, Abandoned Base 1, for rogue battle.
        /// </summary>
        /// <param name="game1"></param>
        /// <param name="owner"></param>
        public void InitCampaignSkirmishCommAbandonedBase1(Game1 game1, string owner)
        {
            // The sun sizes and the light scale below all divide by this distance, so changing it
            // rescales every one of them.
            this.distanceToSun = 1.5e8f;

            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), (5.0e9f / this.distanceToSun), 0);
            // Normalizing places the sun exactly distanceToSun from the origin; the raw vector
            // (0.8, 0.05, -0.5) has length about 0.945.
            Vector3 sunDir = new Vector3(0.8f, 0.05f, -0.5f);
            sunDir.Normalize();

            this.Sun = new SunBillboardEffect();
            // Sun size works out to 5e9 * 2000 / 1.5e8, about 66,667, and this SunBillboardEffect
            // is the one left in this.Sun.
            this.Sun.Initialize(game1, this.distanceToSun * sunDir, (5.0e9f) * (2000.0f / this.distanceToSun), 0);
            
            // The divisor is a tenth of the sun distance, 1.5e7 here; a systemWidth of 1.5e6 gives
            // 3e6 / 1.5e7 = 0.2. Only the upper end is clamped, so any systemWidth of 7.5e6 or
            // more gives a full scale of 1.
            float lightScale = (this.systemWidth * 2) / (this.distanceToSun * 0.1f);
            if (lightScale > 1.0f)
                lightScale = 1.0f;
            // The scaled term fades with lightScale while the added constant keeps a floor: at 0.2
            // systemLight is (0.325, 0.31, 0.275), at 1.0 it is (0.745, 0.71, 0.575).
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            // systemLightA rises from 0.10 to 0.20 in each channel as lightScale goes from 0 to 1.
            this.systemLightA = new Vector3(0.10f, 0.10f, 0.10f) * lightScale + new Vector3(0.10f, 0.10f, 0.10f);
            this.systemCloudColor = new Vector3(0.25f, 0.25f, 0.125f);
            this.systemCloudStrength = 0.5f;
            this.systemFogColor = new Vector3(0.5f, 0.5f, 0.25f);
            this.systemFogStrength = 0.5f;

            // Only factionName is checked, so observers are set to tech level 1 as well; just the
            // neutral faction keeps its level.
            for (int iPlayers = 0; iPlayers < game1.level1.players.Count; iPlayers++)
            {
                if (game1.level1.players[iPlayers].factionName != ("neutral"))
                    game1.level1.players[iPlayers].techLevel = 1;
            }

            // This one generator serves the scrap belts and the enemy2 fleet spot; the belts take
            // the first 20 draws, so adding or removing draws before the fleet loop moves the
            // enemy2 fleet for the same seed.
            Random rand = new Random(game1.RandomSeed());

            for (int i = 0; i < 10; i++)
            {
                // Random.Next excludes its upper bound, so each belt center has X and Z from 0 to
                // 1,249,999 at a fixed height of -35,000.
                Vector3 scrapBeltCenter = new Vector3((float)rand.Next(0, 1250000), (float)(-35000.0f), (float)rand.Next(0, 1250000));

                // The scrap belt generator is reached through systemGame rather than game1, with
                // this system passed as the last argument.
                this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, scrapBeltCenter, this);
            }

            // Every nebula cluster call below passes this same density value.
            float voidDensity = 0.5f;
            // A loop bounded by 1 runs once with ix = iz = 0, giving an offset of (-150000, 0,
            // -150000); this cluster lands at (0, -50000, 200000).
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(150000, -50000, 350000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(200e3f, 100e3f, 200e3f), new Vector2(3000, 3500), 12, voidDensity, 2);
                }
            }
            // With ix running 0 then 1, the X offset is -150000 then +150000, so this group
            // centers clusters at (400000, -300000, -100000) and (700000, -300000, -100000).
            for (int ix = 0; ix < (2); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(550000, -300000, 50000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // Both calls in each pass carry identical arguments, so two clusters are
                    // created at every position in this group.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, 
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                }
            }
            // Same two-column pattern around (650000, -300000, 750000): cluster pairs at X 500000
            // and 800000, both at Z 600000.
            for (int ix = 0; ix < (2); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(650000, -300000, 750000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                }
            }
            // A single pass again, putting this pair at (1100000, -300000, 1100000).
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(1250000, -300000, 1250000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                }
            }
            // After the fixed offset this pair sits at (1300000, -300000, 1300000).
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(1450000, -300000, 1450000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                }
            }
            // After the fixed offset this pair sits at (500000, -300000, 1200000).
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(650000, -300000, 1350000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                }
            }
            // After the fixed offset this pair sits at (1200000, -300000, 600000).
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(1350000, -300000, 750000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 2);
                }
            }

            // A single smaller cluster with extent (100e3, 50e3, 100e3), nearer the plane at
            // (-100000, -50000, 400000).
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(50000, -50000, 550000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(100e3f, 50e3f, 100e3f), new Vector2(3000, 3500), 6, voidDensity, 2);
                }
            }
            // A single cluster with extent (200e3, 50e3, 200e3) at (500000, -150000, -100000).
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(650000, -150000, 50000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(200e3f, 50e3f, 200e3f), new Vector2(4000, 4500), 6, voidDensity, 2);
                }
            }




            // Default camera target; it stays in place only when no entry has factionName
            // "player", since that branch overwrites it.
            Vector3 lookAtPos = new Vector3(1250000, 0, 0);
            this.systemGame.lookAtPoint = lookAtPos;

            // Starting angle of pi/4 (45 degrees); it advances after each placed fleet and is
            // handed to AddRogueFleetUnits.
            float point_angle = (float)(2.0 * (Math.PI / 8.0  ));


            // existing_players sets the angle step below. It drops by one only when the entry at
            // index 1 is an observer: four entries with an observer at index 1 give 3, but with
            // the observer at index 2 they give 4.
            int existing_players = game1.level1.players.Count;

            for (int iPlayers2 = 0; iPlayers2 < game1.level1.players.Count; iPlayers2++)
            {
                if (game1.level1.players[iPlayers2].factionType == "observer")
                    if (iPlayers2 == 1)
                        existing_players--;
            }

                for (int iPlayers = 0; iPlayers < game1.level1.players.Count; iPlayers++)
                {

                    // Neutral and observer entries get no fleet and do not advance the angle.
                    if (game1.level1.players[iPlayers].factionName != ("neutral") && game1.level1.players[iPlayers].factionType != "observer")
                    {
 
                        lookAtPos.X = 1500000.0f * (float)Math.Cos(point_angle) ;
                        // Y is reset to zero, so every fleet is placed in the Y = 0 plane.
                        lookAtPos.Y = 0;
                        lookAtPos.Z = 1500000.0f * (float)Math.Sin(point_angle);
                        ////do p1
                        if (game1.level1.players[iPlayers].factionName == ("player"))
                        {
                            lookAtPos.X = 0;
                            lookAtPos.Z = -1200000;                         

                            // The camera target is shifted by -100000 in X and Z from the player
                            // fleet, ending at (-100000, 0, -1300000).
                            this.systemGame.lookAtPoint = lookAtPos - new Vector3(100000, 0, 100000);
                        }
                        else if (game1.level1.players[iPlayers].factionName == ("enemy1"))
                        {
                            // enemy1 always gets the fixed spot (-1100000, 0, 1100000).
                            lookAtPos.X = -1100000;
                            lookAtPos.Z = (1100000);
                        }
                        else if (game1.level1.players[iPlayers].factionName == ("enemy2"))
                        {
                            // enemy2 takes two more draws from the shared generator, X first and
                            // then Z, each from 0 to 1,099,999, inside the same range as the belt
                            // centers.
                            lookAtPos.X = rand.Next(0, 1100000);
                            lookAtPos.Z = rand.Next(0, 1100000) ;
                        }
                        else
                        {
                            // Every other faction name receives this same fixed spot (1200000, 0,
                            // -1200000), so two such factions get identical positions.
                            lookAtPos.X = (1200000);
                            lookAtPos.Z = -(1200000);
                        }


                        // The same position goes into both position arguments, together with the
                        // current angle.
                        this.AddRogueFleetUnits(game1.level1.players[iPlayers], lookAtPos, lookAtPos, point_angle);
                        // The guard tests the list count, while the step uses existing_players.
                        // With five counted players the step is 2*pi/4 = pi/2, so four fleets get
                        // 45, 135, 225 and 315 degrees.
                        if ((game1.level1.players.Count - 1) != 0)
                            point_angle += (float)(2.0 * Math.PI) / (existing_players - 1);
                    }
                    lookAtPos += new Vector3(100000, 0, 0);

                }


        }

        /// <summary>
        /// This method initilizes the star system for the Communtiy Battles campaign,
        /// skirmish, Abandoned Base 2, for rogue battle.
        /// </summary>
        /// <param name="game1"></param>
        /// <param name="owner"></param>
        public void InitCampaignSkirmishCommAbandonedBase2(Game1 game1, string owner)
        {
            // Sun, lighting, tech level, scrap belts and fleet placement follow
            // InitCampaignSkirmishCommAbandonedBase1 step for step, so the sun size is again about
            // 66,667 and the light divisor 1.5e7.
            this.distanceToSun = 1.5e8f;

            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), (5.0e9f / this.distanceToSun), 0);
            Vector3 sunDir = new Vector3(0.8f, 0.05f, -0.5f);
            // The raw direction has length about 0.945; normalizing keeps the sun exactly
            // distanceToSun from the origin.
            sunDir.Normalize();

            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, this.distanceToSun * sunDir, (5.0e9f) * (2000.0f / this.distanceToSun), 0);
            
            // lightScale reaches 1 once systemWidth is 7.5e6; below that it falls off linearly, so
            // a systemWidth of 3e6 gives 6e6 / 1.5e7 = 0.4.
            float lightScale = (this.systemWidth * 2) / (this.distanceToSun * 0.1f);
            if (lightScale > 1.0f)
                lightScale = 1.0f;
            // At lightScale 0.4 systemLight is (0.43, 0.41, 0.35), and systemLightA below is 0.14
            // in each channel.
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.10f, 0.10f, 0.10f) * lightScale + new Vector3(0.10f, 0.10f, 0.10f);
            this.systemCloudColor = new Vector3(0.25f, 0.25f, 0.125f);
            this.systemCloudStrength = 0.5f;
            this.systemFogColor = new Vector3(0.5f, 0.5f, 0.25f);
            this.systemFogStrength = 0.5f;

            // As in the other method, only the neutral faction is skipped, so observers are also
            // set to tech level 1.
            for (int iPlayers = 0; iPlayers < game1.level1.players.Count; iPlayers++)
            {
                if (game1.level1.players[iPlayers].factionName != ("neutral"))
                    game1.level1.players[iPlayers].techLevel = 1;
            }

            // For a given seed value the draws run in the same order as in
            // InitCampaignSkirmishCommAbandonedBase1, so belt centers and the enemy2 spot match
            // between the two maps.
            Random rand = new Random(game1.RandomSeed());

            for (int i = 0; i < 10; i++)
            {
                // Belt centers again have X and Z from 0 to 1,249,999 at height -35,000.
                Vector3 scrapBeltCenter = new Vector3((float)rand.Next(0, 1250000), (float)(-35000.0f), (float)rand.Next(0, 1250000));

                this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f, scrapBeltCenter, this);
            }

            float voidDensity = 0.5f;
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(150000, -50000, 350000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);
                    // Same position and extent as the other map's first cluster, (0, -50000,
                    // 200000), but with 3 as the last argument instead of 2.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(200e3f, 100e3f, 200e3f), new Vector2(3000, 3500), 12, voidDensity, 3);
                }
            }
            for (int ix = 0; ix < (2); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(550000, -300000, 50000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // Each pass here gives the two stacked clusters different last arguments, 3
                    // then 1, so the pair at a position is not identical.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, 
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 3);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 1);
                }
            }
            for (int ix = 0; ix < (2); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(650000, -300000, 750000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // This group reverses the order, 1 then 3, at X 500000 and 800000, Z 600000.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 1);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 3);
                }
            }
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(1250000, -300000, 1250000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // Both clusters at (1100000, -300000, 1100000) use 1.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 1);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 1);
                }
            }
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(1450000, -300000, 1450000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // Both clusters at (1300000, -300000, 1300000) use 3.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 3);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 3);
                }
            }
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(650000, -300000, 1350000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // The pair at (500000, -300000, 1200000) uses 3 then 1.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 3);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 1);
                }
            }
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(1350000, -300000, 750000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // The pair at (1200000, -300000, 600000) uses 1 then 3.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 1);
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(600e3f, 100e3f, 600e3f), new Vector2(7000, 7500), 6, voidDensity, 3);
                }
            }

            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(50000, -50000, 550000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // The small cluster at (-100000, -50000, 400000) uses 1.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(100e3f, 50e3f, 100e3f), new Vector2(3000, 3500), 6, voidDensity, 1);
                }
            }
            for (int ix = 0; ix < (1); ix++)
            {
                for (int iz = 0; iz < (1); iz++)
                {
                    Vector3 clusterPos = new Vector3(650000, -150000, 50000);
                    Vector3 clusterOffset = new Vector3(300000 * ix - 150000, 0, 300000 * iz - 150000);

                    // The cluster at (500000, -150000, -100000) uses 3.
                    BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content,
                        this.systemGame.GraphicsDevice, clusterPos + clusterOffset, Vector3.Zero,
                        new Vector3(200e3f, 50e3f, 200e3f), new Vector2(4000, 4500), 6, voidDensity, 3);
                }
            }




            // Default camera target, replaced only if a faction named "player" is placed.
            Vector3 lookAtPos = new Vector3(1250000, 0, 0);
            this.systemGame.lookAtPoint = lookAtPos;

            float point_angle = (float)(2.0 * (Math.PI / 8.0  ));


            int existing_players = game1.level1.players.Count;

            // Same rule as the other map: only an observer at index 1 lowers the count.
            for (int iPlayers2 = 0; iPlayers2 < game1.level1.players.Count; iPlayers2++)
            {
                if (game1.level1.players[iPlayers2].factionType == "observer")
                    if (iPlayers2 == 1)
                        existing_players--;
            }

                for (int iPlayers = 0; iPlayers < game1.level1.players.Count; iPlayers++)
                {

                    // Neutral and observer entries are skipped and leave the angle unchanged.
                    if (game1.level1.players[iPlayers].factionName != ("neutral") && game1.level1.players[iPlayers].factionType != "observer")
                    {
 
                        lookAtPos.X = 1500000.0f * (float)Math.Cos(point_angle) ;
                        lookAtPos.Y = 0;
                        lookAtPos.Z = 1500000.0f * (float)Math.Sin(point_angle);
                        ////do p1
                        if (game1.level1.players[iPlayers].factionName == ("player"))
                        {
                            lookAtPos.X = 0;
                            lookAtPos.Z = -1200000;                         

                            // The camera ends up at (-100000, 0, -1300000), offset from the player
                            // fleet at (0, 0, -1200000).
                            this.systemGame.lookAtPoint = lookAtPos - new Vector3(100000, 0, 100000);
                        }
                        else if (game1.level1.players[iPlayers].factionName == ("enemy1"))
                        {
                            lookAtPos.X = -1100000;
                            lookAtPos.Z = (1100000);
                        }
                        else if (game1.level1.players[iPlayers].factionName == ("enemy2"))
                        {
                            // The enemy2 spot uses the draws right after the 20 belt draws, X then
                            // Z, each from 0 to 1,099,999.
                            lookAtPos.X = rand.Next(0, 1100000);
                            lookAtPos.Z = rand.Next(0, 1100000) ;
                        }
                        else
                        {
                            // Every faction name other than player, enemy1 and enemy2 receives
                            // this one fixed spot.
                            lookAtPos.X = (1200000);
                            lookAtPos.Z = -(1200000);
                        }


                        this.AddRogueFleetUnits(game1.level1.players[iPlayers], lookAtPos, lookAtPos, point_angle);
                        // With three counted players the step is 2*pi/2 = pi, so fleets alternate
                        // between 45 and 225 degrees.
                        if ((game1.level1.players.Count - 1) != 0)
                            point_angle += (float)(2.0 * Math.PI) / (existing_players - 1);
                    }
                    lookAtPos += new Vector3(100000, 0, 0);

                }


        }
    }
}
