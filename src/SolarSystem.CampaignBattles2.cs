/*
 * Sets up the map for each of several campaign skirmishes on this solar system. Each Init method
 * creates a sun billboard, derives the direct and ambient light from how wide the system is
 * compared with its distance to the sun, and in some cases tints clouds and fog. Each one then
 * fills space through the level's asteroid generator and sets techLevel 1 for every player not
 * named "neutral". Finally it places each fleet with AddRogueFleetUnits at a point on a circle in
 * the XZ plane, skipping "neutral" and "observer" players. distanceToSun must be set before
 * sunFactor is computed, and sunFactor before the light vectors that use it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier {
    public partial class SolarSystem {
        /// <summary>
        /// Builds a two-sided duel with fog of war switched off. The faction named "player" starts
        /// on the positive X side and every other fighting faction starts on the negative X side.
        /// </summary>
        public void InitCampaignSkirmishGladiator3Flagship(Game1 game1, string owner) {
            game1.fogOfWarOn = false;
            distanceToSun = 1.5E8f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);
            Vector3 directionToSun = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun.Normalize();
            this.Sun = new SunBillboardEffect();
            // The billboard sits distanceToSun along the normalized direction, and its third
            // argument shrinks as the sun gets farther away: 5e9 * (2e3 / 1.5e8) is about 66,667
            // here. This second Sun replaces the one assigned just above.
            this.Sun.Initialize(game1, distanceToSun * directionToSun, 5E9f * (2E3f / distanceToSun), 0);
            // sunFactor is systemWidth divided by 7.5e6 at this distance, capped at 1. A
            // systemWidth of 3e6 gives 0.4, and any width of 7.5e6 or more gives full strength.
            float sunFactor = ((float)systemWidth * 2f) / (distanceToSun * 0.1f);
            if (sunFactor > 1f) {
                sunFactor = 1f;
            }
            // Scaling by sunFactor and then adding a fixed floor keeps the direct light between
            // (0.22, 0.21, 0.2) and (0.745, 0.71, 0.575), so a small system is dimmer but never
            // dark.
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
            // Ambient light follows the same pattern and stays between 0.1 and 0.2 on each
            // channel.
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10E3f, 2f, this);
            // Only a factionName of exactly "neutral" is left out, so observers also get techLevel
            // 1.
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionName != "neutral") {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Random random = new Random(game1.RandomSeed());
            Vector3 offsetPosition = new Vector3(1.25e6f, 0f, 0f);
            float angleStartA = (float)Math.PI / 4f;
            // factionCount is one less than the player count only when the player at index 1 is an
            // observer. An observer at any other index is still counted, and factionCount feeds
            // the angle step further down.
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionType == "observer" && i == 1) {
                    factionCount--;
                }
            }
            // Fleets are placed in list order, and only players that are neither "neutral" nor
            // "observer" get one.
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if ((game1.level1.players[i].factionName != "neutral") && (game1.level1.players[i].factionType != "observer")) {
                    // The angle is set again at the top of every pass, so placement depends only
                    // on the faction name and not on list order.
                    if (game1.level1.players[i].factionName == "player") {
                        angleStartA = 0f;
                    } else {
                        angleStartA = (float)Math.PI;
                    }
                    // Cos and sin already give a unit vector, so Normalize changes nothing here.
                    // The scale then puts the fleet 0.4 * systemWidth from the origin: a
                    // systemWidth of 2e6 gives (800,000, 0, 0) for the player.
                    offsetPosition.X = 1f * (float)Math.Cos(angleStartA);
                    offsetPosition.Y = 0f;
                    offsetPosition.Z = 1f * (float)Math.Sin(angleStartA);
                    offsetPosition.Normalize();
                    offsetPosition *= ((float)systemWidth / 2.5f);
                    // The same point is passed as both position arguments, together with the angle
                    // it was built from.
                    AddRogueFleetUnits(game1.level1.players[i], offsetPosition, offsetPosition, angleStartA);
                    // The step is 2π / (factionCount - 1). With three players and no observer at
                    // index 1 it is π.
                    if (((float)game1.level1.players.Count - 1f) != 0f) {
                        angleStartA += (float)Math.PI * 2f / ((float)factionCount - 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Performs exactly the same steps as the flagship duel setup above, with the same
        /// lighting, one asteroid map, techLevel 1 and the player-on-plus-X, others-on-minus-X
        /// layout.
        /// </summary>
        public void InitCampaignSkirmishMiniBoss1Pirates(Game1 game1, string owner) {
            game1.fogOfWarOn = false;
            distanceToSun = 1.5E8f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);
            Vector3 directionToSun = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * directionToSun, 5E9f * (2E3f / distanceToSun), 0);
            float sunFactor = ((float)systemWidth * 2f) / (distanceToSun * 0.1f);
            if (sunFactor > 1f) {
                sunFactor = 1f;
            }
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10E3f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionName != "neutral") {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Random random = new Random(game1.RandomSeed());
            Vector3 offsetPosition = new Vector3(1.25e6f, 0f, 0f);
            float angleStartA = (float)Math.PI / 4f;
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionType == "observer" && i == 1) {
                    factionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if ((game1.level1.players[i].factionName != "neutral") && (game1.level1.players[i].factionType != "observer")) {
                    if (game1.level1.players[i].factionName == "player") {
                        angleStartA = 0f;
                    } else {
                        angleStartA = (float)Math.PI;
                    }
                    offsetPosition.X = 1f * (float)Math.Cos(angleStartA);
                    offsetPosition.Y = 0f;
                    offsetPosition.Z = 1f * (float)Math.Sin(angleStartA);
                    offsetPosition.Normalize();
                    offsetPosition *= ((float)systemWidth / 2.5f);
                    AddRogueFleetUnits(game1.level1.players[i], offsetPosition, offsetPosition, angleStartA);
                    if (((float)game1.level1.players.Count - 1f) != 0f) {
                        angleStartA += (float)Math.PI * 2f / ((float)factionCount - 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Same sun, lighting and duel layout as the setups above, but it fills space with ten
        /// scrap belts in five clusters instead of an asteroid map, and sets tech levels before the
        /// belts are made.
        /// </summary>
        public void InitCampaignSkirmishMiniBoss2Pirates(Game1 game1, string owner) {
            game1.fogOfWarOn = false;
            distanceToSun = 1.5E8f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);
            Vector3 directionToSun = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * directionToSun, 5E9f * (2E3f / distanceToSun), 0);
            float sunFactor = ((float)systemWidth * 2f) / (distanceToSun * 0.1f);
            if (sunFactor > 1f) {
                sunFactor = 1f;
            }
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionName != "neutral") {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            // Each cluster pairs two CreateScrapBelt calls around one centre: a larger one with
            // 0.005 as the third argument and a smaller one with 0.01. Every centre sits 35,000
            // below the plane on Y.
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(150E3f, 150000, 0.005f, 1f, new Vector3(0f, -35000f, 0f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(75E3f, 125000, 0.01f, 1f, new Vector3(0f, -35000f, 0f), this);
            // The four outer clusters sit at X -900,000 and 600,000 and at Z ±900,000, which
            // leaves the central pair alone at the origin.
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(100E3f, 125000, 0.005f, 1f, new Vector3(-900E3f, -35000f, 900E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50E3f, 75000, 0.01f, 1f, new Vector3(-900E3f, -35000f, 900E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(100E3f, 125000, 0.005f, 1f, new Vector3(-900E3f, -35000f, -900E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50E3f, 75000, 0.01f, 1f, new Vector3(-900E3f, -35000f, -900E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(100E3f, 125000, 0.005f, 1f, new Vector3(600E3f, -35000f, 900E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50E3f, 75000, 0.01f, 1f, new Vector3(600E3f, -35000f, 900E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(100E3f, 125000, 0.005f, 1f, new Vector3(600E3f, -35000f, -900E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50E3f, 75000, 0.01f, 1f, new Vector3(600E3f, -35000f, -900E3f), this);
            Random random = new Random(game1.RandomSeed());
            Vector3 offsetPosition = new Vector3(1.25e6f, 0f, 0f);
            float angleStartA = (float)Math.PI / 4f;
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionType == "observer" && i == 1) {
                    factionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if ((game1.level1.players[i].factionName != "neutral") && (game1.level1.players[i].factionType != "observer")) {
                    if (game1.level1.players[i].factionName == "player") {
                        angleStartA = 0f;
                    } else {
                        angleStartA = (float)Math.PI;
                    }
                    offsetPosition.X = 1f * (float)Math.Cos(angleStartA);
                    offsetPosition.Y = 0f;
                    offsetPosition.Z = 1f * (float)Math.Sin(angleStartA);
                    offsetPosition.Normalize();
                    offsetPosition *= ((float)systemWidth / 2.5f);
                    AddRogueFleetUnits(game1.level1.players[i], offsetPosition, offsetPosition, angleStartA);
                    if (((float)game1.level1.players.Count - 1f) != 0f) {
                        angleStartA += (float)Math.PI * 2f / ((float)factionCount - 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a two-zone map. It adds two extra spatial subsections, gives the scene an orange
        /// tint with clouds, fog and nebulae, and then spreads every fighting faction around a
        /// circle instead of using the duel layout.
        /// </summary>
        public void InitCampaignSkirmishMiniBoss3Pirates(Game1 game1, string owner) {
            game1.fogOfWarOn = false;
            Vector3 subSectionOffset = new Vector3(1.5e6f, 0f, 1.5e6f);
            int subSectionWidth = (int)((float)systemWidth * 0.375f);
            int subSectionLength = (int)((float)systemLength * 0.375f);
            // The first subsection is centred at +systemWidth/3.25 on X, about 0.308W for a width
            // W. Its half-width is W/5.2, about 0.192W, so offset plus half-width comes to exactly
            // W/2, the system's edge.
            subSectionOffset = new Vector3((float)systemWidth / 3.25f, 0f, 0f);
            subSectionWidth = (int)((float)systemWidth / 2.6f);
            subSectionLength = (int)((float)systemLength / 1.1f);
            ObjectQuadTree objectQuadTree = new ObjectQuadTree();
            // The quad tree receives half sizes, while the grid quad tree and the grid below
            // receive full sizes, all sharing the same offset.
            objectQuadTree.Init(game1.Content, subSectionWidth / 2, subSectionLength / 2, subSectionOffset, null);
            this.extraObjectQuadTrees.Add(objectQuadTree);
            ObjectGridQuadTree objectGridQuadTree = new ObjectGridQuadTree();
            objectGridQuadTree.globalOffset = subSectionOffset;
            // extraIndex 0 and 1 follow the order in which the two subsections' structures are
            // appended to the extra lists, so both lists must receive their entries in that same
            // order.
            objectGridQuadTree.extraIndex = 0;
            objectGridQuadTree.Init(game1, game1.Content, subSectionWidth / 2, subSectionLength / 2, subSectionOffset, null);
            // Both the grid quad tree and the ObjectGrid are given a 16 by 16 division of the same
            // width and length.
            objectGridQuadTree.SetupTree(game1, 16, 16, subSectionWidth, subSectionLength);
            this.extraObjectGridQuadTrees.Add(objectGridQuadTree);
            ObjectGrid objectGrid = new ObjectGrid();
            objectGrid.offsetPosition = subSectionOffset;
            // The grid records this system's ID, linking it to the system that owns it.
            objectGrid.OGSystemID = this.systemID;
            objectGrid.extraIndex = 0;
            objectGrid.Initialize(game1, 16, 16, subSectionWidth, subSectionLength);
            this.extraObjectGrids.Add(objectGrid);
            // The second subsection mirrors the first at -W/3.25 on X, with the same size. Between
            // the two there is a gap of about 0.23W around the origin.
            subSectionOffset = new Vector3(-(float)systemWidth / 3.25f, 0f, 0f);
            subSectionWidth = (int)((float)systemWidth / 2.6f);
            subSectionLength = (int)((float)systemLength / 1.1f);
            objectQuadTree = new ObjectQuadTree();
            objectQuadTree.Init(game1.Content, subSectionWidth / 2, subSectionLength / 2, subSectionOffset, null);
            this.extraObjectQuadTrees.Add(objectQuadTree);
            objectGridQuadTree = new ObjectGridQuadTree();
            objectGridQuadTree.globalOffset = subSectionOffset;
            objectGridQuadTree.extraIndex = 1;
            objectGridQuadTree.Init(game1, game1.Content, subSectionWidth / 2, subSectionLength / 2, subSectionOffset, null);
            objectGridQuadTree.SetupTree(game1, 16, 16, subSectionWidth, subSectionLength);
            this.extraObjectGridQuadTrees.Add(objectGridQuadTree);
            objectGrid = new ObjectGrid();
            objectGrid.offsetPosition = subSectionOffset;
            objectGrid.OGSystemID = this.systemID;
            objectGrid.extraIndex = 1;
            objectGrid.Initialize(game1, 16, 16, subSectionWidth, subSectionLength);
            this.extraObjectGrids.Add(objectGrid);
            distanceToSun = 1.5E8f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);
            Vector3 directionToSun = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * directionToSun, 5E9f * (2E3f / distanceToSun), 0);
            float sunFactor = ((float)systemWidth * 2f) / (distanceToSun * 0.1f);
            if (sunFactor > 1f) {
                sunFactor = 1f;
            }
            // The direct and ambient light both use the orange tint (0.5, 0.35, 0.235), so even
            // ambient light here can reach 0.6 on red, instead of the fixed grey used elsewhere.
            this.systemLight = new Vector3(0.5f, 0.35f, 0.235f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.5f, 0.35f, 0.235f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
            // The cloud colour is exactly twice the fog colour on every channel.
            this.systemCloudColor = new Vector3(1f, 0.7f, 0.47f);
            this.systemCloudStrength = 0.75f;
            this.systemFogColor = new Vector3(0.5f, 0.35f, 0.235f);
            this.systemFogStrength = 0.5f;
            // Drawing from a Random seeded by game1.RandomSeed() means the same seed value gives
            // the same nebula placement.
            Random random = new Random(game1.RandomSeed());
            // The inner loop runs only once, so ten nebula clusters are added, one for each step
            // along Z.
            for (int i = 0; i < 10; i++) {
                for (int j = 0; j < 1; j++) {
                    // Centres run along Z from -systemLength/2 in steps of systemLength/10, ending
                    // at 0.4 * systemLength when i is 9. The division is done before the float
                    // cast.
                    Vector3 areaCenter = new Vector3(0f, 0f, (float)(systemLength / 10 * i - systemLength / 2));
                    // Random.Next excludes its upper bound, so X jitters in [-100000, 100000), Z
                    // in [-50000, 50000), and Y is always raised by 50,000.
                    Vector3 randomAreaOffset = new Vector3((float)random.Next(-100000, 100000), 50000f, (float)random.Next(-50000, 50000));
                    this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, areaCenter + randomAreaOffset,
                        new Vector3(0f, 0f, 0f),
                        new Vector3(50000f, 250000f, 50000f),
                        new Vector2(3000f, 5000f), 12, 1f, 1);
                }
            }
            // Three scrap belts share one centre and differ only in the third argument (0.005,
            // 0.01 and 0.02).
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50E3f, 75000, 0.005f, 1f, new Vector3(-925E3f, -35000f, 500E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50E3f, 75000, 0.01f, 1f, new Vector3(-925E3f, -35000f, 500E3f), this);
            this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50E3f, 75000, 0.02f, 1f, new Vector3(-925E3f, -35000f, 500E3f), this);
            // Three asteroid maps are layered on top of each other, each with a different first
            // and third argument.
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.02f, 10E3f, 5f, this);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10E3f, 10f, this);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.002f, 10E3f, 20f, this);
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionName != "neutral") {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Vector3 offsetPosition = new Vector3(1.25e6f, 0f, 0f);
            // The angle is never reset per faction, so fleets take successive angles in list order
            // starting at π/4.
            float angleStartA = (float)Math.PI / 4f;
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionType == "observer" && i == 1) {
                    factionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if ((game1.level1.players[i].factionName != "neutral") && (game1.level1.players[i].factionType != "observer")) {
                    offsetPosition.X = 1f * (float)Math.Cos(angleStartA);
                    offsetPosition.Y = 0f;
                    offsetPosition.Z = 1f * (float)Math.Sin(angleStartA);
                    offsetPosition.Normalize();
                    // systemWidth / 3 is divided before the cast, so for an integer systemWidth
                    // the remainder is dropped. A width of 2,000,000 gives a radius of 666,666.
                    offsetPosition *= (float)(systemWidth / 3);
                    AddRogueFleetUnits(game1.level1.players[i], offsetPosition, offsetPosition, angleStartA);
                    // The step is 2π / (factionCount - 1). Four players with no observer at index
                    // 1 give 2π/3, so the fleets land at π/4, π/4 + 2π/3, and so on.
                    if (((float)game1.level1.players.Count - 1f) != 0f) {
                        angleStartA += (float)Math.PI * 2f / ((float)factionCount - 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up one player fleet against enemy fleets that all start at the centre. Fog of war
        /// is not touched here, and the cloud and fog look is chosen at random from four variants.
        /// </summary>
        public void InitCampaignSkirmishArmada1(Game1 game1, string owner) {

            distanceToSun = 1.5E8f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);
            Vector3 directionToSun = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * directionToSun, 5E9f * (2E3f / distanceToSun), 0);
            float sunFactor = ((float)systemWidth * 2f) / (distanceToSun * 0.1f);
            if (sunFactor > 1f) {
                sunFactor = 1f;
            }
            Random random = new Random(game1.RandomSeed());
            // NextDouble returns a value in [0, 1), so each of the four quarter-wide bands below
            // is equally likely, and the result depends on the seed.
            double randomNumber = random.NextDouble();
            // Below 0.25 the clouds and fog are green-tinted, both at strength 0.25.
            if (randomNumber < 0.25) {
                this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
                this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
                this.systemCloudColor = new Vector3(0.25f, 0.5f, 0.25f);
                this.systemCloudStrength = 0.25f;
                this.systemFogColor = new Vector3(0.5f, 1f, 0.5f);
                this.systemFogStrength = 0.25f;
            } else {
                // From 0.25 up to 0.5 the clouds and fog are red-tinted, both at strength 0.25.
                if (randomNumber < 0.5) {
                    this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
                    this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
                    this.systemCloudColor = new Vector3(0.5f, 0.25f, 0.25f);
                    this.systemCloudStrength = 0.25f;
                    this.systemFogColor = new Vector3(1f, 0.5f, 0.5f);
                    this.systemFogStrength = 0.25f;
                } else {
                    // In this band and the last one only cloud colour and strength are set, so
                    // systemFogColor and systemFogStrength keep whatever values they already held.
                    if (randomNumber < 0.75) {
                        this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
                        this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
                        this.systemCloudColor = new Vector3(0.075f, 0.05f, 0.005f);
                        this.systemCloudStrength = 0.5f;
                    } else {
                        this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
                        this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
                        this.systemCloudColor = new Vector3(0.15f, 0.01f, 0.01f);
                        this.systemCloudStrength = 0.275f;
                    }
                }
            }
            // The light values are identical in all four bands, so only clouds and fog vary from
            // one run to the next.
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10E3f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionName != "neutral") {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Vector3 offsetPosition = new Vector3(1.25e6f, 0f, 0f);
            // offsetPositionA holds the player's second point, on the opposite side of the origin
            // from offsetPosition.
            Vector3 offsetPositionA = new Vector3(1.25e6f, 0f, 0f);
            float angleStartA = (float)Math.PI / 4f;
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionType == "observer" && i == 1) {
                    factionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if ((game1.level1.players[i].factionName != "neutral") && (game1.level1.players[i].factionType != "observer")) {
                    if (game1.level1.players[i].factionName == "player") {
                        // The player's first computed point lies at π/4 with radius
                        // systemWidth/2.5, about (0.283W, 0, 0.283W).
                        angleStartA = (float)Math.PI / 4f;
                        offsetPosition.X = 1f * (float)Math.Cos(angleStartA);
                        offsetPosition.Y = 0f;
                        offsetPosition.Z = 1f * (float)Math.Sin(angleStartA);
                        offsetPosition.Normalize();
                        offsetPosition *= ((float)systemWidth / 2.5f);
                        // Adding π flips the direction to 5π/4, and the larger radius W/2.25 gives
                        // about (-0.314W, 0, -0.314W).
                        angleStartA += (float)Math.PI;
                        offsetPositionA.X = 1f * (float)Math.Cos(angleStartA);
                        offsetPositionA.Y = 0f;
                        offsetPositionA.Z = 1f * (float)Math.Sin(angleStartA);
                        offsetPositionA.Normalize();
                        offsetPositionA *= ((float)systemWidth / 2.25f);
                        // Here the opposite-side point goes in the first position argument and the
                        // π/4 point in the second, together with the flipped angle 5π/4.
                        AddRogueFleetUnits(game1.level1.players[i], offsetPositionA, offsetPosition, angleStartA);
                    } else {
                        // Every non-player fleet gets the origin for both positions. The angle it
                        // receives is π/4 if no player has been placed yet and 5π/4 after one has,
                        // so list order matters.
                        offsetPosition = new Vector3(0f,0f,0f);
                        AddRogueFleetUnits(game1.level1.players[i], offsetPosition, offsetPosition, angleStartA);
                    }
                }
            }
        }
        /// <summary>
        /// A free-for-all with the same random four-variant clouds and fog as Armada1. Every
        /// fighting faction is spaced evenly around a circle, and fog of war is left as it is.
        /// </summary>
        public void InitCampaignSkirmishBattle1(Game1 game1, string owner) {

            distanceToSun = 1.5E8f;
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);
            Vector3 directionToSun = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun.Normalize();
            this.Sun = new SunBillboardEffect();
            this.Sun.Initialize(game1, distanceToSun * directionToSun, 5E9f * (2E3f / distanceToSun), 0);
            float sunFactor = ((float)systemWidth * 2f) / (distanceToSun * 0.1f);
            if (sunFactor > 1f) {
                sunFactor = 1f;
            }
            Random random = new Random(game1.RandomSeed());
            // The bands at 0.25, 0.5 and 0.75 choose among the same green, red and two cloud-only
            // looks as in Armada1, with the same untouched fog in the last two.
            double randomNumber = random.NextDouble();
            if (randomNumber < 0.25) {
                this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
                this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
                this.systemCloudColor = new Vector3(0.25f, 0.5f, 0.25f);
                this.systemCloudStrength = 0.25f;
                this.systemFogColor = new Vector3(0.5f, 1f, 0.5f);
                this.systemFogStrength = 0.25f;
            } else {
                if (randomNumber < 0.5) {
                    this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
                    this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
                    this.systemCloudColor = new Vector3(0.5f, 0.25f, 0.25f);
                    this.systemCloudStrength = 0.25f;
                    this.systemFogColor = new Vector3(1f, 0.5f, 0.5f);
                    this.systemFogStrength = 0.25f;
                } else {
                    if (randomNumber < 0.75) {
                        this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
                        this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
                        this.systemCloudColor = new Vector3(0.075f, 0.05f, 0.005f);
                        this.systemCloudStrength = 0.5f;
                    } else {
                        this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
                        this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
                        this.systemCloudColor = new Vector3(0.15f, 0.01f, 0.01f);
                        this.systemCloudStrength = 0.275f;
                    }
                }
            }
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10E3f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionName != "neutral") {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Vector3 offsetPosition = new Vector3(1.25e6f, 0f, 0f);
            float angleStartA = (float)Math.PI / 4f;
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionType == "observer" && i == 1) {
                    factionCount--;
                }
            }
            // Fleets take successive angles from π/4 at radius systemWidth/2.75, about 0.364W.
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if ((game1.level1.players[i].factionName != "neutral") && (game1.level1.players[i].factionType != "observer")) {
                    offsetPosition.X = 1f * (float)Math.Cos(angleStartA);
                    offsetPosition.Y = 0f;
                    offsetPosition.Z = 1f * (float)Math.Sin(angleStartA);
                    offsetPosition.Normalize();
                    offsetPosition *= ((float)systemWidth / 2.75f);
                    AddRogueFleetUnits(game1.level1.players[i], offsetPosition, offsetPosition, angleStartA);
                    // With three players and no observer at index 1 the step is π, so the two
                    // fighting factions face each other at π/4 and 5π/4.
                    if (((float)game1.level1.players.Count - 1f) != 0f) {
                        angleStartA += (float)Math.PI * 2f / ((float)factionCount - 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up a map with a nearer, brighter sun. The player starts at the centre and the other
        /// factions start around a circle.
        /// </summary>
        public void InitCampaignSkirmishSolarFlare1(Game1 game1, string owner) {
            // A distance of 5e7 is one third of the 1.5e8 used elsewhere. Because of this the
            // sun's billboard argument grows to 5e9 * (2e3 / 5e7) = 200,000, and sunFactor reaches
            // 1 at a systemWidth of 2.5e6.
            distanceToSun = 5E7f;
            Vector3 directionToSun = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun.Normalize();
            this.Sun = new SunBillboardEffect();
            // Only one Sun is created here, already placed along the normalized direction.
            this.Sun.Initialize(game1, distanceToSun * directionToSun, 5E9f * (2E3f / distanceToSun), 0);
            float sunFactor = ((float)systemWidth * 2f) / (distanceToSun * 0.1f);
            if (sunFactor > 1f) {
                sunFactor = 1f;
            }
            this.systemLight = new Vector3(0.525f, 0.5f, 0.375f) * sunFactor + new Vector3(0.22f, 0.21f, 0.2f);
            this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * sunFactor + new Vector3(0.1f, 0.1f, 0.1f);
            // Direct light is scaled by 1.5 and its green channel by a further 0.8, so it can
            // reach about (1.118, 0.852, 0.863), going above 1 on red and blue.
            this.systemLight *= 1.5f;
            this.systemLight.Y *= 0.8f;
            // Halving the ambient light keeps it between 0.05 and 0.1 per channel, which makes the
            // contrast stronger than in the other setups.
            this.systemLightA *= 0.5f;
            this.systemCloudColor = new Vector3(1.1f, 0.75f, 0.05f);
            this.systemCloudStrength = 0.15f;
            this.systemFogColor = new Vector3(1.1f, 0.75f, 0.05f);
            this.systemFogStrength = 0.15f;
            this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10E3f, 2f, this);
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionName != "neutral") {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Random random = new Random(game1.RandomSeed());
            Vector3 offsetPosition = new Vector3(1.25e6f, 0f, 0f);
            float angleStartA = (float)Math.PI / 4f;
            int factionCount = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if (game1.level1.players[i].factionType == "observer" && i == 1) {
                    factionCount--;
                }
            }
            for (int i = 0; i < game1.level1.players.Count; i++) {
                if ((game1.level1.players[i].factionName != "neutral") && (game1.level1.players[i].factionType != "observer")) {
                    if (game1.level1.players[i].factionName == "player") {
                        // For the player, (1, 0, 1) normalizes to about (0.707, 0, 0.707). Scaling
                        // by W/1.75 gives about 0.404W on both X and Z as the second position,
                        // while the first position is the origin.
                        offsetPosition.X = 1f;
                        offsetPosition.Y = 0f;
                        offsetPosition.Z = 1f;
                        offsetPosition.Normalize();
                        offsetPosition *= ((float)systemWidth / 1.75f);
                        // The view target is reset to the origin, where the player's first
                        // position is placed.
                        this.systemGame.lookAtPoint = new Vector3(0f, 0f, 0f);
                        AddRogueFleetUnits(game1.level1.players[i], new Vector3(0f, 0f, 0f), offsetPosition, angleStartA);
                    } else {
                        // Other fleets use the circle layout at radius W/2.5 and take their angle
                        // from the running sequence.
                        offsetPosition.X = 1f * (float)Math.Cos(angleStartA);
                        offsetPosition.Y = 0f;
                        offsetPosition.Z = 1f * (float)Math.Sin(angleStartA);
                        offsetPosition.Normalize();
                        offsetPosition *= ((float)systemWidth / 2.5f);
                        AddRogueFleetUnits(game1.level1.players[i], offsetPosition, offsetPosition, angleStartA);
                    }
                    // The step sits outside the player branch, so the player also uses up an
                    // angle. If the player comes first with a step of π, the next faction gets
                    // 5π/4 rather than π/4.
                    if (((float)game1.level1.players.Count - 1f) != 0f) {
                        angleStartA += (float)Math.PI * 2f / ((float)factionCount - 1f);
                    }
                }
            }
        }
    }
}
