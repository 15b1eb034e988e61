/*
 * Builds four fixed skirmish maps inside a SolarSystem, and each method sets the same shared
 * fields in the same order before placing content. Each method first places the sun billboard at
 * distanceToSun and derives systemLight and systemLightA from systemWidth. It then sets the
 * techLevel of every non-neutral player to 1. Next it adds moons to game1.ActiveObjects,
 * objectGrid and celestialBodies, and asks the level's asteroidGenerator for scrap and asteroid
 * belts owned by this system. Last, it walks game1.level1.players, gives each active faction a
 * start point chosen by faction name, passes it to AddRogueFleetUnits and aims
 * systemGame.lookAtPoint at the player's base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace EmpyreanFrontier
{
	public partial class SolarSystem
	{
        /// <summary>
        /// Sets up the four-moon map. Moons and scrap belts come in pairs mirrored through the
        /// origin, while three asteroid belts and two scrap belts are centred on the origin. The
        /// player starts at (1,100,000, 0, 1,100,000), and every other active faction starts at the
        /// opposite corner. The lighting below reads systemWidth, so that field must hold its value
        /// before this call.
        /// </summary>
        public void InitCampaignSkirmishBases1(Game1 game1, String owner)
        {
            distanceToSun = 150000000.0f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);
            Vector3 testV = new Vector3(0.8f, 0.05f, -0.5f);
            testV.Normalize();
            Sun = new SunBillboardEffect();
            // The sun sits 150,000,000 units out along the normalised direction. (0.8, 0.05, -0.5)
            // has a length of about 0.945, so normalising makes the distance exact. The size
            // argument shrinks as the distance grows: 5,000,000,000 × 2000 / 150,000,000 ≈ 66,667.
            Sun.Initialize(game1, distanceToSun * testV, 5000000000.0f * (2000f / distanceToSun), 0);

            // The factor is twice the system width divided by a tenth of the sun distance, capped
            // at 1. With distanceToSun at 150,000,000 the divisor is 15,000,000, so a systemWidth
            // of 7,500,000 or more gives full brightness and a systemWidth of 3,000,000 gives 0.4.
            float brightnessFactor = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (brightnessFactor > 1.0f) { brightnessFactor = 1.0f; }

            // Each light is a fixed base plus a part scaled by the factor. At factor 0.4,
            // systemLight = (0.21, 0.20, 0.15) + (0.22, 0.21, 0.2) = (0.43, 0.41, 0.35) and
            // systemLightA is 0.14 per channel. At factor 1 they reach (0.745, 0.71, 0.575) and
            // 0.2.
            systemLight = new Vector3(0.525f, 0.50f, 0.375f) * brightnessFactor + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * brightnessFactor + new Vector3(0.1f, 0.1f, 0.1f);

            int countA = 0;
            for (countA = 0; countA < game1.level1.players.Count; countA++)
            {
                // Every player whose factionName is not "neutral" gets techLevel 1, whatever its
                // factionType. This happens before any fleet is created below.
                if (game1.level1.players[countA].factionName != "neutral") { game1.level1.players[countA].techLevel = 1; }
            }

            int seed = game1.RandomSeed();
            Random random = new Random(seed);


            Moon moon = new Moon();
            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 40.0f;
            // Initialize receives the position, the rotation and a fresh index from
            // FindNextNewIndex. planetType, owner, atmosphereStrength and size are set before the
            // call, and objectName is set after it.
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-1000000, 0, 550000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 1";
            // The moon is added to the game's ActiveObjects, linked back to this system, and
            // entered into objectGrid and celestialBodies. A new moon added here should go through
            // the same four steps as the others.
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            // Moon 2 mirrors moon 1 through the origin. Moons 3 and 4 below form a second mirrored
            // pair with size 30 instead of 40.
            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 40.0f;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(1000000, 0, -550000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 2";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 30.0f;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(1000000, 0, 750000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 3";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 30.0f;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-1000000, 0, -750000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 4";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            // Scrap belts come in pairs whose centres mirror through the origin and share the
            // first, second and fourth arguments. Each pair steps 75,000 further out on X and
            // doubles the third argument: 0.005, then 0.01, then 0.02. All of them sit 35,000
            // below the plane.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(800000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(-800000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(875000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(-875000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(950000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(-950000, -35000, -900000), this);

            // The three asteroid belts share the origin as their centre and 800,000 as their first
            // argument. They differ only in the second, third and fifth arguments.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 225000, 0.05f, new Vector3(0, 0, 0), 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 125000, 0.015f, new Vector3(0, 0, 0), 5.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 25000, 0.0025f, new Vector3(0, 0, 0), 7.0f, this);

            // Two more scrap belts are centred on the origin, with first arguments of 200,000 and
            // 90,000.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(200000f, 125000, 0.005f, 2.0f, new Vector3(0, 0, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000f, 125000, 0.01f, 2.0f, new Vector3(0, 0, 0), this);

            // lookAtPoint gets a default target first and keeps it unless a player with
            // factionName "player" is found. Vector3 is a struct, so the assignment copies the
            // value, and later changes to lP do not move the camera target.
            Vector3 lP = new Vector3(1250000, 0, 000000);
            systemGame.lookAtPoint = lP;
            // Fleet angles start at 45 degrees. After each active faction, angle advances by a
            // full turn divided by one less than playerCount.
            float angle = (float)Math.PI * 0.25f;
            int playerCount = game1.level1.players.Count;
            int countB = 0;

            // playerCount starts at the full list size, neutral players included. It drops by one
            // only when the entry at index 1 is an observer; an observer at any other index leaves
            // the count unchanged.
            for (countB = 0; countB < game1.level1.players.Count; countB++)
            {
                if (game1.level1.players[countB].factionType == "observer" &&
                    countB == 1) { playerCount += -1; }
            }

            // Only players that are neither neutral nor observers get a base. Example: a list of
            // four such players gives playerCount 4 and a step of 2π/3, so the angles run π/4, π/4
            // + 2π/3, and so on.
            for (countB = 0; countB < game1.level1.players.Count; countB++)
            {
                if (game1.level1.players[countB].factionName != "neutral" &&
                    game1.level1.players[countB].factionType != "observer")
                {
                    // The point on the circle of radius 1,500,000 is computed first. The branch
                    // below then replaces X and Z with fixed corners, so here the base position
                    // depends only on faction name, and the angle only reaches AddRogueFleetUnits.
                    lP.X = 1500000.0f * (float)Math.Cos(angle);
                    lP.Y = 0.0f;
                    lP.Z = 1500000.0f * (float)Math.Sin(angle);
                    if (game1.level1.players[countB].factionName == "player")
                    { lP.X = 1100000; lP.Z = 1100000; systemGame.lookAtPoint = lP; }
                    else
                    { lP.X = -1100000; lP.Z = -1100000; }
                    // AddRogueFleetUnits gets the same point for both position arguments, plus the
                    // angle as it stands before it advances for the next faction.
                    AddRogueFleetUnits(game1.level1.players[countB], lP, lP, angle);
                    if ((game1.level1.players.Count - 1) != 0) { angle += (float)(Math.PI * 2.0f / (playerCount - 1)); }
                }
                // lP moves 100,000 along X after every entry, whether that entry was skipped or
                // not. For an active faction, the next pass overwrites all three components.
                lP += new Vector3(100000, 0, 000000);
            }
        }

        /// <summary>
        /// Builds a smaller two-moon map: two size-20 moons mirrored through the origin, twelve
        /// scrap belts, and the same three asteroid belts. The player starts at (1,100,000, 0,
        /// 1,100,000), and every other active faction starts at the origin.
        /// </summary>
        public void InitCampaignSkirmishBases2(Game1 game1, String owner)
        {
            distanceToSun = 150000000.0f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);
            Vector3 testV = new Vector3(0.8f, 0.05f, -0.5f);
            testV.Normalize();
            Sun = new SunBillboardEffect();
            // The sun placement and size match InitCampaignSkirmishBases1: about 66,667 at
            // 150,000,000 units out.
            Sun.Initialize(game1, distanceToSun * testV, 5000000000.0f * (2000f / distanceToSun), 0);

            float brightnessFactor = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (brightnessFactor > 1.0f) { brightnessFactor = 1.0f; }

            systemLight = new Vector3(0.525f, 0.50f, 0.375f) * brightnessFactor + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * brightnessFactor + new Vector3(0.1f, 0.1f, 0.1f);

            int countA = 0;
            for (countA = 0; countA < game1.level1.players.Count; countA++)
            {
                if (game1.level1.players[countA].factionName != "neutral") { game1.level1.players[countA].techLevel = 1; }
            }

            int seed = game1.RandomSeed();
            Random random = new Random(seed);


            Moon moon = new Moon();
            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 20.0f;
            // The two moons are half a million units out on X, closer to the centre than in the
            // four-moon map.
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-500000, 0, 350000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 1";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 20.0f;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(500000, 0, -350000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 2";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(800000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(-80000, -35000, -90000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(875000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(-87500, -35000, -90000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(950000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(-95000, -35000, -90000), this);

            // These six belts lie on the other two diagonals, (+X, −Z) and (−X, +Z), and are
            // mirrored through the origin. The third argument doubles from 0.005 to 0.02 along
            // each diagonal.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(800000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(-800000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(875000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(-875000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(950000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(-950000, -35000, 900000), this);

            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 225000, 0.05f, new Vector3(0, 0, 0), 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 125000, 0.015f, new Vector3(0, 0, 0), 5.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 25000, 0.0025f, new Vector3(0, 0, 0), 7.0f, this);

            // Placement uses the same observer count and angle step as the first map.
            Vector3 lP = new Vector3(1250000, 0, 000000);
            systemGame.lookAtPoint = lP;
            float angle = (float)Math.PI * 0.25f;
            int playerCount = game1.level1.players.Count;
            int countB = 0;

            for (countB = 0; countB < game1.level1.players.Count; countB++)
            {
                if (game1.level1.players[countB].factionType == "observer" &&
                    countB == 1) { playerCount += -1; }
            }

            for (countB = 0; countB < game1.level1.players.Count; countB++)
            {
                if (game1.level1.players[countB].factionName != "neutral" &&
                    game1.level1.players[countB].factionType != "observer")
                {
                    lP.X = 1500000.0f * (float)Math.Cos(angle);
                    lP.Y = 0.0f;
                    lP.Z = 1500000.0f * (float)Math.Sin(angle);
                    // Non-player factions get X and Z of 0, so they start at the shared centre of
                    // the asteroid belts rather than at a mirrored corner.
                    if (game1.level1.players[countB].factionName == "player")
                    { lP.X = 1100000; lP.Z = 1100000; systemGame.lookAtPoint = lP; }
                    else
                    { lP.X = 000000; lP.Z = 000000; }
                    AddRogueFleetUnits(game1.level1.players[countB], lP, lP, angle);
                    if ((game1.level1.players.Count - 1) != 0) { angle += (float)(Math.PI * 2.0f / (playerCount - 1)); }
                }
                lP += new Vector3(100000, 0, 000000);
            }
        }

        /// <summary>
        /// Builds a map without moons: three scrap belts clustered near (-190,000, -35,000,
        /// -190,000) and the same three asteroid belts around the origin. Start positions for the
        /// player and the other factions match InitCampaignSkirmishBases2.
        /// </summary>
        public void InitCampaignSkirmishBases3(Game1 game1, String owner)
        {
            distanceToSun = 150000000.0f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);
            Vector3 testV = new Vector3(0.8f, 0.05f, -0.5f);
            testV.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * testV, 5000000000.0f * (2000f / distanceToSun), 0);

            float brightnessFactor = (systemWidth * 2) / (distanceToSun * 0.1f);
            if (brightnessFactor > 1.0f) { brightnessFactor = 1.0f; }

            systemLight = new Vector3(0.525f, 0.50f, 0.375f) * brightnessFactor + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * brightnessFactor + new Vector3(0.1f, 0.1f, 0.1f);

            int countA = 0;
            for (countA = 0; countA < game1.level1.players.Count; countA++)
            {
                if (game1.level1.players[countA].factionName != "neutral") { game1.level1.players[countA].techLevel = 1; }
            }

            int seed = game1.RandomSeed();
            Random random = new Random(seed);


            // The three scrap belts differ only in X, 7,500 apart, and in the third argument,
            // which doubles from 0.005 to 0.02.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(-180000, -35000, -190000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(-187500, -35000, -190000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(-195000, -35000, -190000), this);


            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 225000, 0.05f, new Vector3(0, 0, 0), 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 125000, 0.015f, new Vector3(0, 0, 0), 5.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(800000f, 25000, 0.0025f, new Vector3(0, 0, 0), 7.0f, this);

            Vector3 lP = new Vector3(1250000, 0, 000000);
            systemGame.lookAtPoint = lP;
            float angle = (float)Math.PI * 0.25f;
            int playerCount = game1.level1.players.Count;
            int countB = 0;

            for (countB = 0; countB < game1.level1.players.Count; countB++)
            {
                if (game1.level1.players[countB].factionType == "observer" &&
                    countB == 1) { playerCount += -1; }
            }

            for (countB = 0; countB < game1.level1.players.Count; countB++)
            {
                if (game1.level1.players[countB].factionName != "neutral" &&
                    game1.level1.players[countB].factionType != "observer")
                {
                    lP.X = 1500000.0f * (float)Math.Cos(angle);
                    lP.Y = 0.0f;
                    lP.Z = 1500000.0f * (float)Math.Sin(angle);
                    // The player base sits at the +X/+Z corner, away from the origin where the
                    // other factions start, and the camera target follows it.
                    if (game1.level1.players[countB].factionName == "player")
                    { lP.X = 1100000; lP.Z = 1100000; systemGame.lookAtPoint = lP; }
                    else
                    { lP.X = 000000; lP.Z = 000000; }
                    AddRogueFleetUnits(game1.level1.players[countB], lP, lP, angle);
                    if ((game1.level1.players.Count - 1) != 0) { angle += (float)(Math.PI * 2.0f / (playerCount - 1)); }
                }
                lP += new Vector3(100000, 0, 000000);
            }
        }
        /// <summary>
        /// Builds a three-faction map with a green tint. Besides the shared lighting, it is the
        /// only method here that sets cloud and fog values. One size-50 moon sits at (-700,000, 0,
        /// -700,000), and two size-20 moons sit at (600,000, 0, 250,000) and (250,000, 0, 600,000).
        /// Twelve scrap belts surround them and there are no asteroid belts. Each named faction
        /// starts in its own corner.
        /// </summary>
        public void InitCampaignSkirmishWarringFactionsBases1(Game1 game1, String owner)
        {
            distanceToSun = 150000000.0f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);
            Vector3 testV = new Vector3(0.8f, 0.05f, -0.5f);
            testV.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * testV, 5000000000.0f * (2000f / distanceToSun), 0);

            float brightnessFactor = (systemWidth*2) / (distanceToSun * 0.1f);
            if (brightnessFactor > 1.0f) { brightnessFactor = 1.0f; }

            systemLight = new Vector3(0.525f, 0.50f, 0.375f) * brightnessFactor + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * brightnessFactor + new Vector3(0.1f, 0.1f, 0.1f);

            // The cloud colour is half the fog colour in each channel, both are green-dominant,
            // and both have strength 0.5.
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.25f, 0.5f, 0.25f);
            systemFogStrength = 0.5f;

            int countA = 0;
            for (countA = 0; countA < game1.level1.players.Count; countA++)
            {
                if (game1.level1.players[countA].factionName != "neutral") { game1.level1.players[countA].techLevel = 1; }
            }

            int seed = game1.RandomSeed();
            Random random = new Random(seed);


            Moon moon = new Moon();
            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 50.0f;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(-700000, 0, -700000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 1";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 20.0f;
            // Moons 2 and 3 swap their X and Z values, so they mirror each other across the X = Z
            // diagonal.
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(600000, 0, 250000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 2";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.01f;
            moon.size = 20.0f;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(250000, 0, 600000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon.objectName = "moon 3";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            // The scrap belt layout is the same as in InitCampaignSkirmishBases2.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(800000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(-80000, -35000, -90000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(875000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(-87500, -35000, -90000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(950000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(-95000, -35000, -90000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(800000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.005f, 1.0f, new Vector3(-800000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(875000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(-875000, -35000, 900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(950000, -35000, -900000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.02f, 1.0f, new Vector3(-950000, -35000, 900000), this);

            Vector3 lP = new Vector3(1250000, 0, 000000);
            systemGame.lookAtPoint = lP;
            float angle = (float)Math.PI * 0.25f;
            int playerCount = game1.level1.players.Count;
            int countB = 0;

            for (countB = 0; countB < game1.level1.players.Count; countB++)
            {
                if (game1.level1.players[countB].factionType == "observer" &&
                    countB == 1) { playerCount += -1; }
            }

            for (countB = 0; countB < game1.level1.players.Count; countB++)
            {
                if (game1.level1.players[countB].factionName != "neutral" &&
                    game1.level1.players[countB].factionType != "observer")
                {
                    lP.X = 1500000.0f * (float)Math.Cos(angle);
                    lP.Y = 0.0f;
                    lP.Z = 1500000.0f * (float)Math.Sin(angle);
                    // Corners are chosen by name: "player" at (+1,100,000, +1,100,000), "enemy1"
                    // at (−1,100,000, +1,100,000), and any other active faction at (+1,100,000,
                    // −1,100,000). The camera looks 100,000 in from the player's corner on both
                    // axes, at (1,000,000, 0, 1,000,000).
                    if (game1.level1.players[countB].factionName == "player")
                    { lP.X = 1100000; lP.Z = 1100000; systemGame.lookAtPoint = lP - new Vector3(100000.0f, 0, 100000.0f); }
                    else if (game1.level1.players[countB].factionName == "enemy1")
                    { lP.X = -1100000; lP.Z = 1100000; }
                    else
                    { lP.X = 1100000; lP.Z = -1100000; }
                    AddRogueFleetUnits(game1.level1.players[countB], lP, lP, angle);
                    // Example: a list of three players, none neutral and no observer at index 1,
                    // gives playerCount 3 and a step of π. The angles passed to AddRogueFleetUnits
                    // are then π/4, 5π/4 and 9π/4.
                    if ((game1.level1.players.Count - 1) != 0) { angle += (float)(Math.PI * 2.0f / (playerCount - 1)); }
                }
                lP += new Vector3(100000, 0, 000000);
            }
        }
    }
}
