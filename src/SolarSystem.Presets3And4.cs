/*
 * Builds two fixed solar-system layouts as methods of SolarSystem. Each preset places the sun
 * billboard along a fixed normalized direction and derives the system light from systemWidth. It
 * raises non-neutral players' tech level to 1, creates moons registered in game1.ActiveObjects,
 * objectGrid and celestialBodies, and lays out scrap and asteroid belts through the level's
 * asteroidGenerator. It then spreads non-neutral, non-observer players around a circle with
 * AddStartingUnits and sets systemGame.lookAtPoint to the human player's start. Preset 3 also adds
 * nebula clusters to BackgroundPlane2 and sets cloud and fog, while preset 4 repeats one quadrant
 * of layout four times by yaw rotation around a central moon.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Builds a mirrored two-moon layout in which moons, scrap belts and asteroid stacks sit in
        /// pairs reflected through the origin, with starting positions on a 1,500,000-unit circle.
        /// owner is copied onto each moon created here, and systemWidth is read for the light
        /// level, so it should hold the system's width before the call.
        /// </summary>
        public void InitPreset3(Game1 game1, string owner)
        {
            // Cloud and fog tints share the same yellowish hue ratio and both use a strength of
            // 0.25.
            systemCloudColor = new Vector3(0.25f, 0.25f, 0.05f);
            systemCloudStrength = 0.25f;
            systemFogColor = new Vector3(0.5f, 0.5f, 0.1f);
            systemFogStrength = 0.25f;
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);
            // The direction is normalized so the billboard lands exactly distanceToSun away; the
            // raw vector (0.8, 0.05, -0.5) has length about 0.945.
            Vector3 sunVec = new Vector3(0.8f, 0.05f, -0.5f);
            sunVec.Normalize();
            Sun = new SunBillboardEffect();
            // Size scales with 2000 / distanceToSun, so at 150,000,000 it works out to
            // 5,000,000,000 × 2000 / 150,000,000 ≈ 66,667.
            Sun.Initialize(game1, distanceToSun * sunVec, 5000000000.0f * (2000f / distanceToSun), 0);
            // Intensity compares twice the system width with a tenth of the sun distance and is
            // capped at 1; for example a systemWidth of 3,000,000 gives 6,000,000 / 15,000,000 =
            // 0.4.
            float lightInt = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightInt > 1f)
                lightInt = 1f;
            // Directional light is a fixed base plus a warm term scaled by lightInt, running from
            // (0.22, 0.21, 0.2) at zero up to (0.745, 0.71, 0.575) at the cap; with lightInt 0.4
            // it is (0.43, 0.41, 0.35).
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightInt + new Vector3(0.22f, 0.21f, 0.2f);
            // Ambient runs from 0.1 to 0.2 per channel as lightInt goes from 0 to 1.
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightInt + new Vector3(0.1f, 0.1f, 0.1f);
            // With j fixed at 0 and k at 0 and 1, planeAdj is (-150000, 0, 0) and (-150000, 0,
            // 600000), so two nebula spots sit at z = -300000 and z = 300000 at y = -250000, each
            // receiving two clusters with identical arguments.
            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 planePos = new Vector3(0f, -250000f, -300000f);
                    Vector3 planeAdj = new Vector3(300000 * j - 150000, 0, 600000 * k);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, planePos + planeAdj, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, planePos + planeAdj, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 2);
                }
            }
            for (int j = 0; j < 0; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    Vector3 planePos = new Vector3(0f, -50000f, -300000f);
                    Vector3 planeAdj = new Vector3(300000 * j, 0, 300000 * k);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, planePos + planeAdj, new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, 1.0f, 2);
                }
            }
            // Runs once and places two clusters at (850000, -450000, -200000) that differ only in
            // the last argument, 2 and 1.
            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 1; k++)
                {
                    Vector3 planePos = new Vector3(1000000, -450000f, -200000f);
                    Vector3 planeAdj = new Vector3(300000 * j - 150000, 0, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, planePos + planeAdj, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, planePos + planeAdj, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 1);
                }
            }
            // Counterpart on the far side at (-1150000, -450000, 200000), again two clusters
            // differing only in the last argument, 2 and 0.
            for (int j = 0; j < 1; j++)
            {
                for (int k = 0; k < 1; k++)
                {
                    Vector3 planePos = new Vector3(-1000000, -450000f, 200000f);
                    Vector3 planeAdj = new Vector3(300000 * j - 150000, 0, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, planePos + planeAdj, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, planePos + planeAdj, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }
            // Every player whose factionName is not "neutral" gets tech level 1, observers
            // included.
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    game1.level1.players[j].techLevel = 1;
                }
            }
            Random rand = new Random(game1.RandomSeed());
            Moon moon = new Moon();

            // Each moon is initialized with a position, a rotation and a fresh index from
            // FindNextNewIndex, then added to ActiveObjects, objectGrid and celestialBodies;
            // currentSystem is assigned only after Initialize has run.
            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 40f;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-1500000, 0, 550000), new Vector3(0, 3.14150f / 2, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 1";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            // The second moon mirrors the first through the origin, at (1500000, 0, -550000).
            moon = new Moon();//moon2
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 40f;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1500000, 0, -550000), new Vector3(0, 3.14150f / 2, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 2";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);
            // Scrap belts come in pairs whose centers are negated copies, e.g. (1300000, -35000,
            // 110000) and (-1300000, -35000, -110000); between pairs the third argument steps
            // through 0.005, 0.01 and 0.02.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1f, new Vector3(1300000f, -35000f, 110000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1f, new Vector3(-1300000f, -35000f, -110000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(1175000, -35000f, 100000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(-1175000, -35000f, -100000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1f, new Vector3(1250000f, -35000f, 100000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1f, new Vector3(-1250000f, -35000f, -100000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1f, new Vector3(800000, -35000f, 550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1f, new Vector3(-800000, -35000f, -550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(875000f, -35000f, 650000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(-875000f, -35000f, -650000f), this);
            // Each asteroid stack is three calls sharing the 900000 first argument and center,
            // stepping the second argument down (225000, 125000, 25000) and the third down (0.05,
            // 0.015, 0.0025) while the fifth rises (1, 5, 7); the same stack is repeated at
            // (-1500000, 0, 0).
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(900000f, 225000, 0.05f, new Vector3(1500000f, 0f, 0f), 1f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(900000f, 125000, 0.015f, new Vector3(1500000f, 0f, 0f), 5f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(900000f, 25000, 0.0025f, new Vector3(1500000f, 0f, 0f), 7f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(900000f, 225000, 0.05f, new Vector3(-1500000f, 0f, 0f), 1f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(900000f, 125000, 0.015f, new Vector3(-1500000f, 0f, 0f), 5f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(900000f, 25000, 0.0025f, new Vector3(-1500000f, 0f, 0f), 7f, this);
            // Two more mirrored scrap groups near the center at (±100000, 0, ±400000), each with a
            // 100000 and a 50000 first argument and a fourth argument of 2.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(100000f, 125000, 0.01f, 2f, new Vector3(100000f, 0f, 400000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 125000, 0.02f, 2f, new Vector3(100000f, 0f, 400000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(100000f, 125000, 0.01f, 2f, new Vector3(-100000f, 0f, -400000f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 125000, 0.02f, 2f, new Vector3(-100000f, 0f, -400000f), this);
            // lookAtPoint gets a default before any placement, so it stays at (1250000, 0, 0) when
            // no player has factionName "player".
            Vector3 searchPos = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = searchPos;
            float rotBy = 0f;
            // numPlayers starts as the full player count and drops by one only when the player at
            // index 1 is an observer; observers at other indices still count.
            int numPlayers = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                    numPlayers--;
            }
            // Each non-neutral, non-observer player is placed at angle rotBy on a 1,500,000-unit
            // circle in the XZ plane, and the angle then advances by 2π / (numPlayers - 1). With
            // three players, one neutral and no observer, the step is π, so the two placed players
            // start at (1500000, 0, 0) and (-1500000, 0, 0), the centers of the two asteroid
            // stacks.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {

                    searchPos.X = (float)(1500000.0f * Math.Cos((double)rotBy));
                    searchPos.Y = 0;
                    searchPos.Z = (float)(1500000.0f * Math.Sin((double)rotBy));
                    AddStartingUnits(game1.level1.players[i], searchPos, rotBy);

                    // The guard checks the total player count rather than numPlayers, so with a
                    // single player the angle is left unchanged.
                    if (game1.level1.players.Count - 1 != 0)
                        rotBy += (float)((2.0f * Math.PI) / ((float)numPlayers - 1));
                    // Vector3 is a struct, so lookAtPoint receives a copy of this player's
                    // position and later changes to searchPos do not move it.
                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = searchPos;
                    }
                }
                searchPos += new Vector3(100000f, 0, 0);
            }
        }
        /// <summary>
        /// Builds a four-fold asteroid-field layout around a central moon at the origin. One
        /// quadrant of moons, scrap belts and an asteroid stack is defined once and rotated about Y
        /// in quarter turns, and starting positions go on a 1,800,000-unit circle offset by 45
        /// degrees. Cloud and fog fields are not set here.
        /// </summary>
        public void InitPreset4(Game1 game1, string owner)
        {
            /////Asteroid Field System
            distanceToSun = 150000000.0f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);
            Vector3 sunVec = new Vector3(0.8f, 0.05f, -0.5f);
            sunVec.Normalize();
            Sun = new SunBillboardEffect();
            // Same sun placement and lighting formula as preset 3, giving a billboard size of
            // about 66,667 at this distance.
            Sun.Initialize(game1, distanceToSun * sunVec, 5000000000.0f * (2000f / distanceToSun), 0);
            float lightInt = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (lightInt > 1f)
                lightInt = 1f;
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightInt + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightInt + new Vector3(0.1f, 0.1f, 0.1f);
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    game1.level1.players[j].techLevel = 1;
                }
            }
            Random rand = new Random(game1.RandomSeed());
            Moon moon = new Moon();
            // The central moon is larger (size 70) with a denser atmosphere (0.2) than the
            // orbiting moons, and it sits at the origin where the inner asteroid stack is
            // centered.
            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.2f;
            moon.size = 70;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 3.14150f / 2, 0), game1.FindNextNewIndex());
            moon.objectName = "moon";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);
            float rotAmt = 0f;
            // Four passes with rotAmt 0, π/2, π and 3π/2; each pass transforms the same template
            // positions by a yaw about Y, so the layout repeats in every quadrant.
            for (int i = 0; i < 4; i++)
            {
                Matrix rotMat = Matrix.CreateFromYawPitchRoll(rotAmt, 0, 0);
                Vector3 prePos;
                Vector3 postPos;
                prePos = new Vector3(1500000, 0, 500000);
                postPos = new Vector3();
                // A yaw maps (x, 0, z) to (x cos θ + z sin θ, 0, -x sin θ + z cos θ); at θ = π/2
                // the template (1500000, 0, 500000) becomes roughly (500000, 0, -1500000).
                postPos = Vector3.Transform(prePos, rotMat);
                moon = new Moon();
                moon.planetType = 0;
                moon.owner = owner;
                moon.atmosphereStrength = 0.01f;
                moon.size = 40f;
                moon.Initialize(game1, game1.Content, game1.GraphicsDevice, postPos, new Vector3(0, 3.14150f / 2, 0), game1.FindNextNewIndex());
                moon.objectName = "moon" + (i * 2).ToString();
                game1.ActiveObjects.Add(moon);
                moon.currentSystem = this;
                objectGrid.AddID(moon);
                celestialBodies.Add(moon);
                // The second moon of each pass is smaller (size 30) and farther out, about
                // 1,840,000 units from the origin before rotation.
                prePos = new Vector3(700000, 0, 1700000);
                postPos = Vector3.Transform(prePos, rotMat);
                moon = new Moon();
                moon.planetType = 0;
                moon.owner = owner;
                moon.atmosphereStrength = 0.01f;
                moon.size = 30f;
                moon.Initialize(game1, game1.Content, game1.GraphicsDevice, postPos, new Vector3(0, 3.14150f / 2, 0), game1.FindNextNewIndex());
                moon.objectName = "moon" + (i * 2).ToString();
                game1.ActiveObjects.Add(moon);
                moon.currentSystem = this;
                objectGrid.AddID(moon);
                celestialBodies.Add(moon);
                // Scrap templates go through the same rotation, so each copy keeps its distance
                // from the origin, and the -35000 Y offset is unaffected by a yaw.
                prePos = new Vector3(1000000f, -35000f, 1000000f);
                postPos = Vector3.Transform(prePos, rotMat);
                systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1f, postPos, this);
                prePos = new Vector3(1100000f, -35000f, 1100000f);
                postPos = Vector3.Transform(prePos, rotMat);
                systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, postPos, this);
                prePos = new Vector3(1100000f, -35000f, 1000000f);
                postPos = Vector3.Transform(prePos, rotMat);
                systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1f, postPos, this);
                prePos = new Vector3(1900000, -35000f, 600000);
                postPos = Vector3.Transform(prePos, rotMat);
                systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 65000, 0.005f, 1f, postPos, this);
                prePos = new Vector3(2000000, -35000f, 650000);
                postPos = Vector3.Transform(prePos, rotMat);
                systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 65000, 0.01f, 1f, postPos, this);
                prePos = new Vector3(350000, 0, 350000);
                postPos = Vector3.Transform(prePos, rotMat);
                systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 65000, 0.01f, 1f, postPos, this);
                // The quadrant's asteroid stack is centered on the diagonal (1500000, 0, 1500000)
                // and uses the same three-layer stepping as preset 3, with a larger 1500000 first
                // argument and lower third arguments.
                prePos = new Vector3(1500000f, 0, 1500000f);
                postPos = Vector3.Transform(prePos, rotMat);
                systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1500000, 225000, 0.015f, postPos, 1f, this);
                systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1500000, 125000, 0.005f, postPos, 5f, this);
                systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1500000, 25000, 0.001f, postPos, 7f, this);
                rotAmt += (float)Math.PI / 2f;
            }

            // An inner three-layer stack with a 700000 first argument surrounds the central moon;
            // its third arguments are half of preset 3's.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 225000, 0.025f, new Vector3(0, 0, 0), 1f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 125000, 0.0075f, new Vector3(0, 0, 0), 5f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 25000, 0.00125f, new Vector3(0, 0, 0), 7f, this);
            Vector3 searchPos = new Vector3(1250000, 0, 0);
            systemGame.lookAtPoint = searchPos;
            // Placement follows the same rules as preset 3 but starts at π/4 on a 1,800,000-unit
            // circle. With five players, one neutral and no observer, the step is 2π / 4 = π/2, so
            // the four placed players sit at 45°, 135°, 225° and 315°, the first at about
            // (1272792, 0, 1272792), each on the same diagonal as one rotated asteroid stack
            // center.
            float rotBy = (float)Math.PI/4f;
            int numPlayers = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                    numPlayers--;
            }
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    searchPos.X = (float)(1800000.0f * Math.Cos((double)rotBy));
                    searchPos.Y = 0;
                    searchPos.Z = (float)(1800000.0f * Math.Sin((double)rotBy));
                    AddStartingUnits(game1.level1.players[i], searchPos, rotBy);
                    if (game1.level1.players.Count - 1 != 0)
                        rotBy += (float)((2.0 * Math.PI) / ((float)numPlayers - 1));
                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = searchPos;
                    }
                }
            }
        }
    }
}
