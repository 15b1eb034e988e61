/*
 * Populates SolarSystem instances with planets, moons, asteroid belts and nebula clouds. Creating
 * a planet also appends a child SolarSystem to game1.level1.solarSystems and stores that child's
 * list index on the planet as subSystem. InitOutpostSystem follows that link back to find the
 * parent planet, and InitPlanetarySystem builds a child's contents from the planetType and
 * planetSize that its creator set. Every new body is registered in game1.ActiveObjects, this
 * system's objectGrid and celestialBodies. The spawn checks read game1.ActiveObjects, so bodies
 * placed earlier in a loop constrain later ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Places one planet of the given type, size and owner at pLoc and appends a matching child
        /// SolarSystem. The child gets a distant sun billboard on the side facing this system's
        /// sun, and a light level that depends on how far away that sun is.
        /// </summary>
        public void CreatePlanet(Game1 game1, int pType, Vector3 pLoc, float pSize, string owner)
        {
            Random systemRand = new Random(systemGame.RandomSeed());
            Random ran = new Random(game1.RandomSeed());

            Planet P1 = new Planet();
            P1.owner = owner;
            P1.planetType = pType;
            P1.size = pSize;
            P1.Initialize(game1, game1.Content, game1.GraphicsDevice, pLoc, new Vector3(0,0,0), game1.FindNextNewIndex());

            P1.currentSystem = this;
            P1.hasSubSystem = true;
            // Count is read before the child system is appended below, so it equals the index the
            // child will occupy; anything appended to solarSystems in between would break this
            // link.
            P1.subSystem = game1.level1.solarSystems.Count;
            game1.ActiveObjects.Add(P1);
            objectGrid.AddID(P1);

            celestialBodies.Add(P1);

            SolarSystem OuterSystem = new SolarSystem();

            OuterSystem.planetType = P1.planetType;
            OuterSystem.planetSize = P1.size * 5;
            // Worked example: a planet 1,500,000 from the sun gives (1,500,000 + 500,000) * 100 =
            // 200,000,000.
            OuterSystem.distanceToSun = (Vector3.Distance(P1.position, Sun.position) + 500000) * 100;

            // dir points from the planet toward this system's sun, so the child's sun is placed in
            // that same direction.
            Vector3 dir = (Sun.position - P1.position);
            dir.Normalize();

            OuterSystem.Sun = new SunBillboardEffect();
            // Billboard size shrinks inversely with distance: at 200,000,000 it is 5,000,000,000 *
            // (2000 / 200,000,000) = 50,000.
            OuterSystem.Sun.Initialize(game1, OuterSystem.distanceToSun * dir, 5000000000 * (2000 / OuterSystem.distanceToSun), 0);

            game1.level1.solarSystems.Add(OuterSystem);

            // Last() is OuterSystem itself, and its Sun and distance fields are assigned before
            // Initialize runs.
            game1.level1.solarSystems.Last().Initialize(game1, 1, "planetary system", "", 4000000, 4000000, "neutral");


            // Compares twice this system's width with a tenth of the child's sun distance; with
            // systemWidth 4,000,000 and distance 200,000,000 the result is 8,000,000 / 20,000,000
            // = 0.4.
            float fogBetweenVal = systemWidth*2 / (OuterSystem.distanceToSun * 0.1f);

            if (fogBetweenVal > 1)
            {
                fogBetweenVal = 1;
            }

            game1.level1.solarSystems[game1.level1.solarSystems.Count - 1].systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            // The directional light is a fixed base plus a share scaled by fogBetweenVal: at 0.4
            // it becomes (0.43, 0.41, 0.35), and the cap at 1 keeps it at or below (0.745, 0.71,
            // 0.575).
            game1.level1.solarSystems[game1.level1.solarSystems.Count - 1].systemLight = (new Vector3(0.525f, 0.5f, 0.375f) * fogBetweenVal) + new Vector3(0.22f, 0.21f, 0.2f);
            game1.level1.solarSystems[game1.level1.solarSystems.Count - 1].systemLightA = new Vector3(0.15f, 0.15f, 0.15f);
            // Ambient light is 0.1 plus 0.1 * fogBetweenVal per channel, so 0.14 at 0.4 and at
            // most 0.2.
            game1.level1.solarSystems[game1.level1.solarSystems.Count - 1].systemLightA = (new Vector3(0.1f, 0.1f, 0.1f) * fogBetweenVal) + new Vector3(0.1f, 0.1f, 0.1f);
        }

        /// <summary>
        /// Places numPlanets planets on rings spaced evenly outward from minRadius, each at a
        /// random angle and height, and gives each its own child "skirmish" system. A candidate
        /// within 200,000 of any active planet is rejected, and the same ring index is tried again.
        /// </summary>
        public void CreatePlanets(Game1 game1, int numPlanets, int minRadius, int maxRadius, string owner)
        {
            Vector3 Center = Vector3.Zero;
            Random systemRand = new Random(systemGame.RandomSeed());
            // This is integer division before the float conversion. With min 1,000,000, max
            // 5,000,000 and 4 planets it gives 1,000,000, so the rings sit at 2,000,000,
            // 3,000,000, 4,000,000 and 5,000,000. A numPlanets of 0 throws DivideByZeroException.
            float forwardVal = (maxRadius - minRadius)/numPlanets;

            for (int i = 1; i <= numPlanets; i++)
            {
                int ran = systemRand.Next(minRadius, maxRadius);

                Vector3 ranPos = new Vector3(0, 0, 0);


                float dir = systemRand.Next(0, 31415);
                dir = (float)(systemRand.NextDouble() * 360);

                // X and Z put the planet on the ring of radius minRadius + forwardVal * i at angle
                // dir, which Math.Cos and Math.Sin read as radians; Y adds a height offset from
                // -5000 up to 4999.
                ranPos.X = (float)(minRadius + (forwardVal * i)) * (float)Math.Cos(dir) ;
                ranPos.Y = systemRand.Next(-5000, 5000);
                ranPos.Z = (float)(minRadius + (forwardVal * i)) * (float)Math.Sin(dir);

                ranPos += Center;

                Vector3 ranRot = new Vector3(0, 0, 0);
                ranRot.X = 0;
                ranRot.Y = (float)(systemRand.NextDouble() * 360);
                ranRot.Z = 0;

                bool canSpawnPlanet = true;
                // Checks every object in game1.ActiveObjects whose typeOfObject is "planet", so
                // planets placed earlier in this loop count as well.
                for (int i2 = 0; i2 < game1.ActiveObjects.Count; i2++)
                {
                    if (game1.ActiveObjects[i2].typeOfObject == "planet")
                    {
                        if (Vector3.Distance(ranPos, game1.ActiveObjects[i2].position) < 200000)
                        {
                            canSpawnPlanet = false;
                        }
                    }
                }

                if (canSpawnPlanet == true)
                {
                    // From the first accepted planet on, angles, heights, types and sizes come
                    // from a generator reseeded by game1.RandomSeed() instead of the system seed.
                    systemRand = new Random(game1.RandomSeed());

                    // Type is 0, 1 or 2 and size is 10 to 29, since Next excludes its upper bound.
                    int ranType = systemRand.Next(0, 3);
                    int ranSize = systemRand.Next(10, 30);

                    Planet P1 = new Planet();
                    P1.owner = owner;
                    P1.planetType = ranType;
                    P1.size = ranSize;
                    P1.Initialize(game1, game1.Content, game1.GraphicsDevice, ranPos, ranRot, game1.FindNextNewIndex());

                    P1.currentSystem = this;
                    P1.hasSubSystem = true;
                    // As in CreatePlanet, this is the index planetSystem gets when it is appended
                    // below.
                    P1.subSystem = game1.level1.solarSystems.Count;
                    game1.ActiveObjects.Add(P1);
                    objectGrid.AddID(P1);

                    celestialBodies.Add(P1);

                    SolarSystem planetSystem = new SolarSystem();

                    planetSystem.planetType = P1.planetType;
                    planetSystem.planetSize = P1.size * 10;
                    planetSystem.distanceToSun = Vector3.Distance(P1.position, Sun.position);
                    // Unlike in CreatePlanet, the child is initialized before it is added to
                    // solarSystems and gets no sun billboard here; its planetSize is ten times the
                    // planet size.
                    planetSystem.Initialize(game1, 1, "skirmish", "", 4000000, 4000000, owner);

                    game1.level1.solarSystems.Add(planetSystem);
                }
                else
                {
                    // Decrementing i retries the same ring. Only the angle and height change
                    // between tries, so if no point on that ring is 200,000 clear of existing
                    // planets, the loop keeps running.
                    i--;
                }
            }
        }

        /// <summary>
        /// Scatters numPlanets moons on evenly spaced rings around the origin. It uses the same
        /// ring spacing and retry scheme as CreatePlanets, but with a 100,000 clearance checked
        /// against active moons and no child systems. The generator stays on the system seed
        /// throughout.
        /// </summary>
        public void CreateMoons(Game1 game1, int numPlanets, int minRadius, int maxRadius, string owner)
        {
            Vector3 Center = Vector3.Zero;
            Random systemRand = new Random(systemGame.RandomSeed());
            float forwardVal = (maxRadius - minRadius) / numPlanets;

            for (int i = 1; i <= numPlanets; i++)
            {
                int ran = systemRand.Next(minRadius, maxRadius);

                Vector3 ranPos = new Vector3(0, 0, 0);


                float dir = systemRand.Next(0, 31415);
                dir = (float)(systemRand.NextDouble() * 360);

                ranPos.X = (float)(minRadius + (forwardVal * i)) * (float)Math.Cos(dir);
                ranPos.Y = systemRand.Next(-5000, 5000);
                ranPos.Z = (float)(minRadius + (forwardVal * i)) * (float)Math.Sin(dir);

                ranPos += Center;

                Vector3 ranRot = new Vector3(0, 0, 0);
                ranRot.X = 0;
                ranRot.Y = (float)(systemRand.NextDouble() * 360);
                ranRot.Z = 0;

                bool canSpawnPlanet = true;
                for (int i2 = 0; i2 < game1.ActiveObjects.Count; i2++)
                {
                    if (game1.ActiveObjects[i2].typeOfObject == "moon")
                    {
                        if (Vector3.Distance(ranPos, game1.ActiveObjects[i2].position) < 100000)
                        {
                            canSpawnPlanet = false;
                        }
                    }
                }

                if (canSpawnPlanet == true)
                {
                    Moon P1 = new Moon();
                    P1.owner = owner;
                    // Size is 20 to 74.
                    P1.size = systemRand.Next(20, 75);
                    P1.Initialize(game1, game1.Content, game1.GraphicsDevice, ranPos, ranRot, game1.FindNextNewIndex());
                    P1.atmosphereStrength = 0.05f;
                    game1.ActiveObjects.Add(P1);

                    P1.currentSystem = this;
                    objectGrid.AddID(P1);

                    celestialBodies.Add(P1);
                }
                else
                {
                    // Same retry as in CreatePlanets: the ring is fixed by i, so a crowded ring
                    // keeps the loop running.
                    i--;
                }
            }
        }

        public void InitDeepSpace(Game1 game1)
        {

        }

        /// <summary>
        /// Builds a system with no planets. Asteroid density comes from how many objects sit near
        /// the associated battle marker in the marker's own system, and nebula clusters are added
        /// according to systemCloudStrength.
        /// </summary>
        public void InitEmptySpace(Game1 game1, string inOwner)
        {
            List<GameObject> objectList = new List<GameObject>();

            float marginOfError = 100000;

            float packKillCount = 0;

            if (associatedBattleMarker != null)
            {
                // The search box spans 100,000 either way on every axis around the marker.
                BoundingBox searchVolume = new BoundingBox(associatedBattleMarker.position - new Vector3(marginOfError, 100000, marginOfError), associatedBattleMarker.position + new Vector3(marginOfError, 100000, marginOfError));

                // The marker's systemID is passed through game1.FindSolarSystemWithIndex to pick
                // the system whose objectQuadTree is searched.
                objectList = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(associatedBattleMarker.currentSystem.systemID)].objectQuadTree.QueryRange(searchVolume);

                packKillCount = objectList.Count;
            }

            // With no marker the count stays 0; otherwise each object found adds 0.001, so 250
            // objects give a first argument of 0.25.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap((float)packKillCount / 1000, 10000, 2.0f, this);

            Random systemRand = new Random(game1.RandomSeed());

            // A cloud strength of 0.25 or more adds one group of four nebula clusters, and 0.5 or
            // more adds a second group, each group placed independently.
            if (systemCloudStrength >= 25.0f / 100.0f)
            {

                Vector3 systemPos = new Vector3(0, 0, 0);

                // The group's base point is random only if an inset of 300,000 from each edge
                // still leaves a range, which also keeps Random.Next's lower bound below its
                // upper. Otherwise it stays at the origin, with height 0 instead of -150,000.
                if (systemWidth / 2 - 300000 > -systemWidth / 2 + 300000 &&
                    systemLength / 2 - 300000 > -systemLength / 2 + 300000)
                {
                    systemPos = new Vector3(systemRand.Next(-systemWidth / 2 + 300000, systemWidth / 2 - 300000),
                                                 -150000,
                                                 systemRand.Next(-systemLength / 2 + 300000, systemLength / 2 - 300000));
                }

                for (int i = 0; i < 2; i++)
                {
                    for (int i2 = 0; i2 < 2; i2++)
                    {
                        // Offsets are -450,000 and -150,000 on X and Z, so the four clusters form
                        // a 2 by 2 grid 300,000 apart, all on the negative side of the base point.
                        Vector3 cloudPos = new Vector3((300000 * i) - 450000, 0, (300000 * i2) - 450000);

                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                                               systemPos + cloudPos,
                                               new Vector3(0, 0, 0),
                                               new Vector3(200000, 50000, 200000), new Vector2(4000f, 4500f), 12, 1, 1);
                    }
                }
            }

            if (systemCloudStrength >= 50.0f / 100.0f)
            {
                Vector3 systemPos = new Vector3(0, 0, 0);

                if (systemWidth / 2 - 300000 > -systemWidth / 2 + 300000 &&
                    systemLength / 2 - 300000 > -systemLength / 2 + 300000)
                {
                    systemPos = new Vector3(systemRand.Next(-systemWidth / 2 + 300000, systemWidth / 2 - 300000),
                                                 -150000,
                                                 systemRand.Next(-systemLength / 2 + 300000, systemLength / 2 - 300000));
                }

                for (int i = 0; i < 2; i++)
                {
                    for (int i2 = 0; i2 < 2; i2++)
                    {
                        Vector3 cloudPos = new Vector3((300000 * i) - 450000, 0, (300000 * i2) - 450000);

                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                                               systemPos + cloudPos,
                                               new Vector3(0, 0, 0),
                                               new Vector3(200000, 50000, 200000), new Vector2(4000f, 4500f), 12, 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Works like InitEmptySpace, except that the asteroid count is taken around the planet
        /// that owns this system instead of around a battle marker.
        /// </summary>
        public void InitOutpostSystem(Game1 game1, string inOwner)
        {
            Vector3 parentPos = new Vector3(0, 0, 0);

            int parentID = 0;

            // Scans every system flagged isSolarSystem for a body whose subSystem equals this
            // systemID. If several match, the last one wins; if none do, the search uses position
            // zero in the system with ID 0.
            for (int i = 0; i < game1.level1.solarSystems.Count; i++)
            {
                if (game1.level1.solarSystems[i].isSolarSystem == true)
                {
                    for (int i2 = 0; i2 < game1.level1.solarSystems[i].celestialBodies.Count; i2++)
                    {
                        if (game1.level1.solarSystems[i].celestialBodies[i2].hasSubSystem == true && game1.level1.solarSystems[i].celestialBodies[i2].subSystem == this.systemID)
                        {
                            parentPos = game1.level1.solarSystems[i].celestialBodies[i2].position;
                            parentID = game1.level1.solarSystems[i].systemID;
                        }
                    }
                }
            }

            List<GameObject> objectList = new List<GameObject>();

            float marginOfError = 100000;

            BoundingBox searchVolume = new BoundingBox(parentPos - new Vector3(marginOfError, 100000, marginOfError), parentPos + new Vector3(marginOfError, 100000, marginOfError));

            objectList = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(parentID)].objectQuadTree.QueryRange(searchVolume);

            // Every object within 100,000 of the parent planet's position adds 0.001 to the
            // asteroid map's first argument.
            float packKillCount = objectList.Count;

            systemGame.level1.asteroidGenerator.CreateAsteroidMap(packKillCount / 1000, 10000, 2.0f, this);

            Random systemRand = new Random(game1.RandomSeed());

            // Same two cloud thresholds and cluster layout as in InitEmptySpace.
            if (systemCloudStrength >= 25.0f / 100.0f)
            {

                Vector3 systemPos = new Vector3(0, 0, 0);

                if (systemWidth / 2 - 300000 > -systemWidth / 2 + 300000 &&
                    systemLength / 2 - 300000 > -systemLength / 2 + 300000)
                {
                    systemPos = new Vector3(systemRand.Next(-systemWidth / 2 + 300000, systemWidth / 2 - 300000),
                                                 -150000,
                                                 systemRand.Next(-systemLength / 2 + 300000, systemLength / 2 - 300000));
                }

                for (int i = 0; i < 2; i++)
                {
                    for (int i2 = 0; i2 < 2; i2++)
                    {
                        Vector3 cloudPos = new Vector3((300000 * i) - 450000, 0, (300000 * i2) - 450000);

                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                                               systemPos + cloudPos,
                                               new Vector3(0, 0, 0),
                                               new Vector3(200000, 50000, 200000), new Vector2(4000f, 4500f), 12, 1, 1);
                    }
                }
            }

            if (systemCloudStrength >= 50.0f / 100.0f)
            {
                Vector3 systemPos = new Vector3(0, 0, 0);

                if (systemWidth / 2 - 300000 > -systemWidth / 2 + 300000 &&
                    systemLength / 2 - 300000 > -systemLength / 2 + 300000)
                {
                    systemPos = new Vector3(systemRand.Next(-systemWidth / 2 + 300000, systemWidth / 2 - 300000),
                                                 -150000,
                                                 systemRand.Next(-systemLength / 2 + 300000, systemLength / 2 - 300000));
                }

                for (int i = 0; i < 2; i++)
                {
                    for (int i2 = 0; i2 < 2; i2++)
                    {
                        Vector3 cloudPos = new Vector3((300000 * i) - 450000, 0, (300000 * i2) - 450000);

                        BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                                               systemPos + cloudPos,
                                               new Vector3(0, 0, 0),
                                               new Vector3(200000, 50000, 200000), new Vector2(4000f, 4500f), 12, 1, 1);
                    }
                }
            }
        }

        public void InitAsteroidField(Game1 game1)
        {

        }

        /// <summary>
        /// Fills a planet's child system: a central planet at the origin built from the planetType
        /// and planetSize that CreatePlanet or CreatePlanets set on this system, plus five moons,
        /// three asteroid belts and four scrap belts.
        /// </summary>
        public void InitPlanetarySystem(Game1 game1, string owner)
        {
            Planet P1 = new Planet();
            P1.planetType = planetType;
            P1.owner = owner;
            P1.size = planetSize;
            P1.Initialize(game1, game1.Content, game1.GraphicsDevice, Vector3.Zero, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(P1);

            P1.currentSystem = this;
            objectGrid.AddID(P1);

            celestialBodies.Add(P1);

            // With 5 moons from 850,000 to 1,850,000, forwardVal is 200,000 and the rings sit at
            // 1,050,000, 1,250,000, 1,450,000, 1,650,000 and 1,850,000.
            CreateMoons(game1, 5, 850000, 1850000, owner);

            // All three belts share the origin centre and the 750,000 first argument, and differ
            // in their second, third and last numeric arguments.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(750000, 150000, 0.025f, new Vector3(0, 0, 0), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(750000, 100000, 0.0075f, new Vector3(0, 0, 0), 1.5f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(750000, 50000, 0.005f, new Vector3(0, 0, 0), 2f, this);

            // The four scrap belts are centred 750,000 from the origin along +X, -X, +Z and -Z.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1, new Vector3(750000, 0, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1, new Vector3(-750000, 0, 0), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1, new Vector3(0, 0, 750000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1, new Vector3(0, 0, -750000), this);

            Random systemRand = new Random(game1.RandomSeed());
        }

        public void InitTwoPlanetSystem(Game1 game1, int pType, string owner)
        {

        }
    }
}
