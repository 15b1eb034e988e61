/*
 * Sets up three campaign skirmish maps for a solar system. Each method places a sun and derives
 * the system's light colors from systemWidth. Each then adds scenery through the asteroid
 * generator and BackgroundPlane2, sets tech levels, and spawns fleets through AddRogueFleetUnits.
 * All three write shared SolarSystem state (Sun, distanceToSun, systemLight, systemLightA) and
 * read the game's level1 player list, so systemWidth must hold its final value before any of them
 * runs. The miner hunt map adds two moons and three asteroid belts; the two neutral base maps lay
 * scrap belts and an asteroid map and spread players around a ring. The second neutral base
 * variant differs from the first only in spawning ring fleets, and aiming the camera, on the
 * opposite side of the ring.
 */
using System;
using System.Xml.Serialization;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Reflection.Emit;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        #region CampaignSkirmishes


        
        /// <summary>
        /// Builds the miner hunt map: no fog of war, two moons owned by owner, three asteroid belts
        /// centered on the origin, the enemy1 fleet near the center along +Z, and every other
        /// non-neutral fleet further out along -Z.
        /// </summary>
        public void InitCampaignSkirmishMinerHunt1(Game1 game1, string owner)
        {
            // Only this map turns fog of war off; the two neutral base maps leave the flag as it
            // is.
            game1.fogOfWarOn = false;

            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();
            
            // The brightness argument is 5,000,000,000 / (distanceToSun * 1f), about 33.3 for a
            // distance of 150,000,000; the 1f factor makes the division floating point.
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8000f, 0.05f, -0.5f), 5000000000f / (distanceToSun * 1f), 0);
            

            Vector3 direction1 = new Vector3(0.8000f, 0.05f, -0.5f);
            direction1.Normalize();

            Sun = new SunBillboardEffect();

            // The Sun field keeps this second instance, which sits exactly distanceToSun from the
            // origin because the direction was normalized first.
            Sun.Initialize(game1, distanceToSun * direction1, 5000000000f * (2000 / distanceToSun), 0);
            

            // Light strength grows with systemWidth measured against a tenth of the sun distance
            // and is capped at 1. For example, systemWidth 3,000,000 gives 6,000,000 / 15,000,000
            // = 0.4; the cap is reached once systemWidth is 7,500,000 or more.
            float intensityMultiple = (systemWidth*2) / (distanceToSun * 0.1f);
            if (intensityMultiple > 1)
            {
                intensityMultiple = 1;
            }
            // Continuing the example with 0.4: systemLight = (0.525, 0.5, 0.375) * 0.4 + (0.22,
            // 0.21, 0.2) = (0.43, 0.41, 0.35) and systemLightA = 0.14. At the cap they reach
            // (0.745, 0.71, 0.575) and 0.2, and the added base terms are the floor for very small
            // systems.
            systemLight = new Vector3(0.7f * 0.75f, 0.5f, 0.5f * 0.75f) * intensityMultiple + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * intensityMultiple + new Vector3(0.1f, 0.1f, 0.1f);




            Moon moon = new Moon();
            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.2f;
            moon.size = 30f;
            // Each moon takes a fresh index from FindNextNewIndex and is then registered in
            // ActiveObjects, objectGrid and celestialBodies, with currentSystem pointing back at
            // this system.
            moon.Initialize(game1,
                game1.Content, game1.GraphicsDevice,
                new Vector3(200000, 0, 400000),
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
                moon.objectName = "moon1";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            // The second moon mirrors the first across the X axis, at X -200000 instead of 200000,
            // with the same type, size and atmosphere.
            moon = new Moon();
            moon.planetType = 0;
            moon.owner = owner;
            moon.atmosphereStrength = 0.2f;
            moon.size = 30f;
            moon.Initialize(game1,
                game1.Content, game1.GraphicsDevice,
                new Vector3(-200000, 0, 400000),
                new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
            moon.objectName = "moon2";
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);


            
            // The outer loop runs only for i = 0 and the inner one for j = 0 and 1, so diff is
            // (-150000, 0, -150000) and then (-150000, 0, 150000). With this center, clusters land
            // at (-400000, -450000, -200000) and (-400000, -450000, 100000). Each spot gets two
            // clusters that differ only in their last argument, 1 and then 0.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {                    
                    Vector3 clusterPosition = new Vector3(-250000f, -450000, -50000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                          new Vector3(0f, 0f, 0f),
                          new Vector3(600000f, 100000f, 600000f),
                          new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                          new Vector3(0f, 0f, 0f),
                          new Vector3(600000f, 100000f, 600000f),
                          new Vector2(7000f, 7500), 6, 1f, 0);
                }
            }

            // Same pattern around (-450000, -450000, 750000), giving spots at (-600000, -450000,
            // 600000) and (-600000, -450000, 900000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 clusterPosition = new Vector3(-450000f, -450000f, 750000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 0);
                }
            }


            // Same pattern around (250000, -450000, 250000), giving spots at (100000, -450000,
            // 100000) and (100000, -450000, 400000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 clusterPosition = new Vector3(250000f, -450000f, 250000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 0);

                }
            }


            // The loop bounds are swapped here, so the two spots spread along X instead: (-200000,
            // -50000, -700000) and (100000, -50000, -700000). Each gets one smaller cluster with
            // last argument 0.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 clusterPosition = new Vector3(-50000f, -50000f, -550000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(100000f, 50000f, 100000f),
                       new Vector2(3000f, 3500), 6, 1f, 0);
                }
            }
           

              

            // All three belts share the radius argument systemWidth * 0.4 and the origin as
            // center; each later call passes smaller second and third values and a larger fifth
            // one.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(systemWidth * 0.4f, 500000, 0.1f,
                new Vector3(0, 0, 0), 1,this);

            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(systemWidth * 0.4f, 250000, 0.025f,
                new Vector3(0, 0, 0), 5, this);
  
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(systemWidth *0.4f, 150000, 0.01f,
                new Vector3(0, 0, 0), 10, this);

            // Every player whose factionName is not "neutral" gets tech level 1, the enemy1
            // faction included.
            for (int d = 0; d < game1.level1.players.Count(); d++)
            {
                if (game1.level1.players[d].factionName != "neutral")
                {
                    game1.level1.players[d].techLevel = 1;
                }
            }

            var rand = new Random(game1.RandomSeed());

            // The starting value is overwritten in every branch below before it is read.
            Vector3 vectorAddition = new Vector3(1250000, 0,0);
            int nonObserverCount = game1.level1.players.Count();
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        nonObserverCount -= 1;
                    }
                }
            }


            for (int k = 0; k < game1.level1.players.Count; k++)
            {


                // The enemy1 fleet spawns at (0, 0, 0.15 * systemWidth) with heading 0, and the
                // same vector is passed as both position arguments.
                if (game1.level1.players[k].factionName == "enemy1")
                {
                    vectorAddition.X = 0f;
                    vectorAddition.Y = 0f;
                    vectorAddition.Z = systemWidth*0.15f;
                    
                    AddRogueFleetUnits( game1.level1.players[k],vectorAddition, vectorAddition,0f);
                    
                }
                else
                {
                    
                        // In float, cos(-π/2) is close to 0 and sin(-π/2) is -1, so the spawn
                        // point is about (0, 0, -0.35 * systemWidth), for example (0, 0,
                        // -1,050,000) for systemWidth 3,000,000. No per-player offset is added, so
                        // every such player spawns at this one point with heading PiOver2.
                        if (game1.level1.players[k].factionName != "neutral")
                        {                          
                            vectorAddition.X = (systemWidth*0.35f) * (float)Math.Cos(-Math.PI / 2 * 1.0);
                            vectorAddition.Y = 0f;
                            vectorAddition.Z = (systemWidth*0.35f) * (float)Math.Sin(-Math.PI / 2 * 1.0);                          

                            AddRogueFleetUnits(game1.level1.players[k], vectorAddition, vectorAddition, MathHelper.PiOver2);

                            // The camera is aimed at the spawn point of the faction named
                            // "player".
                            if (game1.level1.players[k].factionName == "player")
                            {
                                systemGame.lookAtPoint = vectorAddition;
                            }
                        }
                    }               
            }


            

        }

       
       
      
        /// <summary>
        /// Builds the first neutral base map: five scrap belts, nebulae, an asteroid map, tech
        /// levels, then a neutral1 fleet close to the center and the other non-neutral fleets
        /// spaced evenly on a wider ring.
        /// </summary>
        public void InitCampaignSkirmishNeutralBase1(Game1 game1, string owner)
        {
            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();

            Sun.Initialize(game1, distanceToSun * new Vector3(0.8000f, 0.05f, -0.5f), 5000000000f / (distanceToSun * 1f), 0);


            Vector3 direction1 = new Vector3(0.8000f, 0.05f, -0.5f);
            direction1.Normalize();

            Sun = new SunBillboardEffect();

            Sun.Initialize(game1, distanceToSun * direction1, 5000000000f * (2000 / distanceToSun), 0);


            float intensityMultiple = (systemWidth*2) / (distanceToSun * 0.1f);
            if (intensityMultiple > 1)
            {
                intensityMultiple = 1;
            }
            systemLight = new Vector3(0.7f * 0.75f, 0.5f, 0.5f * 0.75f) * intensityMultiple + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * intensityMultiple + new Vector3(0.1f, 0.1f, 0.1f);


            // All five scrap belts use the same size arguments; two sit near (600000–725000,
            // -35000, 700000) and three are grouped near (50000–125000, -35000, 40000–50000).
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(600000f, -35000, 700000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(725000f, -35000, 700000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(125000f, -35000, 50000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(50000f, -35000, 50000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(80000f, -35000, 40000), this);

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 clusterPosition = new Vector3(-250000f, -450000, -50000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                          new Vector3(0f, 0f, 0f),
                          new Vector3(600000f, 100000f, 600000f),
                          new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                          new Vector3(0f, 0f, 0f),
                          new Vector3(600000f, 100000f, 600000f),
                          new Vector2(7000f, 7500), 6, 1f, 0);
                }
            }




            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 clusterPosition = new Vector3(-450000f, -450000f, 750000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 0);
                }
            }


            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 clusterPosition = new Vector3(250000f, -450000f, 250000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 0);

                }
            }


            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 clusterPosition = new Vector3(-50000f, -50000f, -550000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(100000f, 50000f, 100000f),
                       new Vector2(3000f, 3500), 6, 1f, 0);
                }
            }
           




            // This map uses CreateAsteroidMap over the system instead of the concentric belts of
            // the miner hunt map.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.05f, 10000f,2f, this);

            
            for (int d = 0; d < game1.level1.players.Count(); d++)
            {
                if (game1.level1.players[d].factionName != "neutral")
                {
                    game1.level1.players[d].techLevel = 1;
                }
            }

            var rand = new Random(game1.RandomSeed());

            Vector3 vectorAddition = new Vector3(1250000, 0,0);
            // The ring layout starts at π/4 (45°) and advances from there.
            float angleSum = MathHelper.PiOver4;
            
            // The count starts at the full player total and drops by one only when the player at
            // index 1 is an observer; observers at other indices leave it unchanged.
            int nonObserverCount = game1.level1.players.Count();
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        nonObserverCount -= 1;
                    }
                }
            }

            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                // neutral1 spawns on the current angle at a twelfth of systemWidth from the origin
                // and does not advance angleSum, so it shares its direction with the next ring
                // fleet.
                if (game1.level1.players[k].factionName == "neutral1")
                {
                    vectorAddition.X = (float)(1f * Math.Cos(angleSum));
                    vectorAddition.Y = 0f;
                    vectorAddition.Z = (float)(1f * Math.Sin(angleSum));
                    vectorAddition.Normalize();
                    vectorAddition *= systemWidth / 12;
                    AddRogueFleetUnits(game1.level1.players[k], vectorAddition, vectorAddition,angleSum);
                }
                else
                {
                    if (game1.level1.players[k].factionName != "neutral")
                    {
                        // The unit vector for angleSum is scaled to a third of systemWidth. For
                        // example, with systemWidth 1,200,000 and angle π/4 the spawn point is
                        // about (282843, 0, 282843).
                        vectorAddition.X = (float)(1f * Math.Cos(angleSum));
                        vectorAddition.Y = 0f;
                        vectorAddition.Z = (float)(1f * Math.Sin(angleSum));

                        vectorAddition.Normalize();
                        vectorAddition *= systemWidth / 3;
                       
                        AddRogueFleetUnits(game1.level1.players[k], vectorAddition, vectorAddition, angleSum);

                        if (game1.level1.players.Count - 1 != 0)
                        {
                            // PiOver2 * 4 is a full turn, so fleets are spread 2π /
                            // (nonObserverCount - 1) apart. With four players and no observer the
                            // step is 2π/3, placing ring fleets in list order at 45°, 165° and
                            // 285°.
                            angleSum += MathHelper.PiOver2 * 4 / (nonObserverCount - 1);
                        }

                        // The camera is aimed at the spawn point of the faction named "player".
                        if (game1.level1.players[k].factionName == "player")
                        {
                            systemGame.lookAtPoint = vectorAddition;
                        }
                    }
                }
            }


            

            

        }

        /// <summary>
        /// Builds the second neutral base map. It matches InitCampaignSkirmishNeutralBase1 in
        /// scenery, tech levels and angle stepping, but each ring fleet spawns at the negated ring
        /// point while the second argument keeps the un-negated one.
        /// </summary>
        public void InitCampaignSkirmishNeutralBase1_2(Game1 game1, string owner)
        {
            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();

            Sun.Initialize(game1, distanceToSun * new Vector3(0.8000f, 0.05f, -0.5f), 5000000000f / (distanceToSun * 1f), 0);


            Vector3 direction1 = new Vector3(0.8000f, 0.05f, -0.5f);
            direction1.Normalize();

            Sun = new SunBillboardEffect();

            Sun.Initialize(game1, distanceToSun * direction1, 5000000000f * (2000 / distanceToSun), 0);

            float intensityMultiple = (systemWidth*2) / (distanceToSun * 0.1f);
            if (intensityMultiple > 1)
            {
                intensityMultiple = 1;
            }
            systemLight = new Vector3(0.7f * 0.75f, 0.5f, 0.5f * 0.75f) * intensityMultiple + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * intensityMultiple + new Vector3(0.1f, 0.1f, 0.1f);


            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(600000f, -35000, 700000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(725000f, -35000, 700000), this);

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(125000f, -35000, 50000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(50000f, -35000, 50000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f,1f, new Vector3(80000f, -35000, 40000), this);

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 clusterPosition = new Vector3(-250000f, -450000, -50000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                          new Vector3(0f, 0f, 0f),
                          new Vector3(600000f, 100000f, 600000f),
                          new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                          new Vector3(0f, 0f, 0f),
                          new Vector3(600000f, 100000f, 600000f),
                          new Vector2(7000f, 7500), 6, 1f, 0);
                }
            }




            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 clusterPosition = new Vector3(-450000f, -450000f, 750000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 0);
                }
            }


            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 clusterPosition = new Vector3(250000f, -450000f, 250000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(600000f, 100000f, 600000f),
                       new Vector2(7000f, 7500), 6, 1f, 0);

                }
            }


            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 clusterPosition = new Vector3(-50000f, -50000f, -550000);
                    Vector3 diff = new Vector3(i * 300000 - 150000, 0f, j * 300000 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                       clusterPosition + diff,
                       new Vector3(0f, 0f, 0f),
                       new Vector3(100000f, 50000f, 100000f),
                       new Vector2(3000f, 3500), 6, 1f, 0);
                }
            }


            
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.05f, 10000f,2f, this);


            for (int d = 0; d < game1.level1.players.Count(); d++)
            {
                if (game1.level1.players[d].factionName != "neutral")
                {
                    game1.level1.players[d].techLevel = 1;
                }
            }

            var rand = new Random(game1.RandomSeed());

            Vector3 vectorAddition = new Vector3(1250000, 0,0);
            // The angles start at π/4, so after negation the first ring fleet sits at 225°.
            float angleSum = MathHelper.PiOver4;
            
            // The count drops by one only when the player at index 1 is an observer.
            int nonObserverCount = game1.level1.players.Count();
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer")
                {
                    if (j == 1)
                    {
                        nonObserverCount -= 1;
                    }
                }
            }

            for (int k = 0; k < game1.level1.players.Count; k++)
            {
                // neutral1 is placed as in the first variant, without negation, at a twelfth of
                // systemWidth on the current angle.
                if (game1.level1.players[k].factionName == "neutral1")
                {
                    vectorAddition.X = (float)(1f * Math.Cos(angleSum));
                    vectorAddition.Y = 0f;
                    vectorAddition.Z = (float)(1f * Math.Sin(angleSum));
                    vectorAddition.Normalize();
                    vectorAddition *= systemWidth / 12;
                    AddRogueFleetUnits(game1.level1.players[k], vectorAddition, vectorAddition,angleSum);
                }
                else
                {
                    if (game1.level1.players[k].factionName != "neutral")
                    {
                        vectorAddition.X = (float)(1f * Math.Cos(angleSum));
                        vectorAddition.Y = 0f;
                        vectorAddition.Z = (float)(1f * Math.Sin(angleSum));

                        vectorAddition.Normalize();
                        vectorAddition *= systemWidth / 3;
                       
                        // Negating the first argument moves the spawn across the origin. With
                        // systemWidth 1,200,000 at angle π/4, it lands at about (-282843, 0,
                        // -282843) while the second argument stays (282843, 0, 282843).
                        AddRogueFleetUnits(game1.level1.players[k], -vectorAddition, vectorAddition, angleSum);

                        if (game1.level1.players.Count - 1 != 0)
                        {
                            // The step is the same full turn divided by nonObserverCount - 1 as in
                            // the first neutral base map.
                            angleSum += MathHelper.PiOver2 * 4 / (nonObserverCount - 1);
                        }

                        if (game1.level1.players[k].factionName == "player")
                        {
                            // The camera target is negated to match the negated spawn point.
                            systemGame.lookAtPoint = -vectorAddition;
                        }
                    }
                }
            }


            

            

        }


        #endregion

    }

}
