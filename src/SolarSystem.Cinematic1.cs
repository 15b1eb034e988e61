/*
 * Builds a fixed scripted scene inside this solar system. It sets the fog and cloud tint, scatters
 * scrap belts, nebula clusters and an asteroid map, places a sun billboard, and derives the light
 * colours from the sun distance. It then spawns a moon and groups of "player" and "enemy" units.
 * Every spawned object goes through the same steps: construct it, set its owner, call Initialize
 * with an index from game1.FindNextNewIndex(), add it to game1.ActiveObjects, set currentSystem to
 * this system and register it in objectGrid. Several spawn loops have a count of zero and run no
 * iterations.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using EmpyreanFrontier;


namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// The owner argument is given only to the moon; every unit below hard-codes "player" or
        /// "enemy" as its owner.
        /// </summary>
        public void InitCinematic1(Game1 game1, string owner)
        {
            // Bluish cloud and fog tints, both at a low strength of 0.15, stored on this system.
            systemCloudColor = new Vector3(0.25f, 0.25f, 0.50f);
            systemCloudStrength = 0.15f;
            systemFogColor = new Vector3(0.5f, 0.5f, 1.0f);
            systemFogStrength = 0.15f;

            // The flag lives on game1 rather than on this system, so it is still off after this
            // method returns.
            game1.fogOfWarOn = false;

            Random rnd = new Random(game1.RandomSeed());

            // The player units spawned below sit between x 550000–850000 and z -350000 to -550000,
            // around this point.
            game1.lookAtPoint = new Vector3(500000, 0, -500000);                

            // Five scrap belts around three centres. The first two calls share one centre and the
            // next two share another; within each pair the calls differ in the first argument, and
            // the third call also differs in the third argument.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 12500, 0.01f, 1f, new Vector3(550000, 0, 150000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000, 12500, 0.01f, 1f, new Vector3(550000, 0, 150000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000, 12500, 0.015f, 1f, new Vector3(-550000, 0, 250000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000, 12500, 0.01f, 1f, new Vector3(-550000, 0, 250000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000, 12500, 0.01f, 1f, new Vector3(-550000, 0, -350000), this);

            // The outer loop runs once (i = 0) and the inner loop twice, so nebulaStart is
            // (-150000,0,-150000) and then (-150000,0,150000). Added to this offset, that gives
            // clusters at (-400000,-450000,-200000) and (-400000,-450000,100000). Each position
            // gets two calls that differ only in the last argument, 1 then 0.
            for(int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaOffset = new Vector3(-250000, -450000, -50000);
                    Vector3 nebulaStart = new Vector3(300000*i - 150000, 0,300000*j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaOffset + nebulaStart, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaOffset + nebulaStart, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 0);
                }
            }

            // Same two-position pattern with a different offset, giving (-600000,-450000,600000)
            // and (-600000,-450000,900000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaOffset = new Vector3(-450000, -450000, 750000);
                    Vector3 nebulaStart = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaOffset + nebulaStart, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaOffset + nebulaStart, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 0);
                }
            }

            // Same pattern again, giving (100000,-450000,100000) and (100000,-450000,400000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaOffset = new Vector3(250000, -450000, 250000);
                    Vector3 nebulaStart = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaOffset + nebulaStart, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaOffset + nebulaStart, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 0);
                }
            }

            // Here the loops are swapped, with i running twice and j once, so the two starts
            // differ in x. With this offset the clusters land at (-200000,-50000,-700000) and
            // (100000,-50000,-700000). They use a smaller extent and size than the clusters above
            // and a single call each, with last argument 0.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebulaOffset = new Vector3(-50000, -50000, -550000);
                    Vector3 nebulaStart = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaOffset + nebulaStart, new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, 1f, 0);
                }
            }

            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.1f, 10000, 2, this);

            // This first SunBillboardEffect is replaced by the one created below, so only the
            // second one remains in the Sun field.
            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * (new Vector3(0.8f, 0.05f, -0.5f)), 5000000000.0f / distanceToSun, 0);

            // Normalizing the direction puts the sun exactly distanceToSun from the origin. Its
            // size argument works out to 5e9 × (2000 / 1.5e8) ≈ 66667.
            Vector3 directionOFSun = new Vector3(0.8f, 0.05f, -0.5f);
            directionOFSun.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * directionOFSun, (5000000000.0f) * (2000.0f / distanceToSun), 0);

            // The ratio of twice the system width to a tenth of the sun distance (1.5e7), capped
            // at 1. For example, a systemWidth of 1000000 gives 2e6 / 1.5e7 ≈ 0.133. Any width of
            // 7500000 or more hits the cap.
            float relativeSunDistance = (systemWidth * 2) / (distanceToSun*0.1f);
            if (relativeSunDistance > 1.0f)
                relativeSunDistance = 1.00f;

            // The light is a linear blend. A ratio of 0 gives (0.22, 0.21, 0.20) and a ratio of 1
            // gives (0.745, 0.71, 0.575); the ratio 0.133 from the example above gives about
            // (0.29, 0.277, 0.25). The second colour rises from 0.1 to 0.2 per channel over the
            // same range.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * relativeSunDistance + (new Vector3(0.22f, 0.21f, 0.20f));
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * relativeSunDistance + (new Vector3(0.1f, 0.1f, 0.1f));


            Vector3 planetPos = new Vector3(930000, 0, -480000);

            // Every random spawn offset below draws from this generator, so the scatter follows
            // from game1.RandomSeed().
            Random rand = new Random(game1.RandomSeed());

            // A single moon at the origin. Unlike the units, it is also added to celestialBodies.
            // The rotation value 1.57075, which is just under π/2 about Y, is reused for every
            // object in this method.
            Moon tempMoon = new Moon();
            tempMoon.planetType = 0;
            {
                tempMoon.owner = owner;
                tempMoon.atmosphereStrength = 0.1f;
                tempMoon.size = 50;
                tempMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0,0,0), new Vector3(0, 1.57075f,0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(tempMoon);
                tempMoon.currentSystem = this;
                objectGrid.AddID(tempMoon);
                celestialBodies.Add(tempMoon);
            }

            // This loop runs zero times. If its count were raised, each player cruiser would
            // upgrade every upgrade node with upgradeWith 2.
            for (int i = 0; i < 0; i++)
            {
                Vector3 newLocation = new Vector3(500000, 0, -500000) + new Vector3(rand.Next(-1000, 1000), 0, rand.Next(-1000, 1000));
                Cruiser1 tempShip = new Cruiser1();
                tempShip.owner = "player";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                tempShip.upgradeWith = 2;
                for (int j = 0; j < tempShip.shipUpgradeNodes.Count; j++)
                {
                    tempShip.activeUpgradeNode = tempShip.shipUpgradeNodes[j];
                    tempShip.UpgradeWeaponNode();
                }
                objectGrid.AddID(tempShip);

            }

            // This loop also runs zero times. In its body upgradeWith is never set back to 2, so
            // once the node index passes 4 every remaining node upgrades with 1.
            for (int i = 0; i < 0; i++)
            {
                Vector3 newLocation = new Vector3(-250000, 0, -750000 + (i*50000)) + new Vector3(rand.Next(-1000, 1000), 0, rand.Next(-1000, 1000));
                UCruiser1 tempShip = new UCruiser1();
                tempShip.owner = "enemy";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                tempShip.upgradeWith = 2;
                for (int j = 0; j < tempShip.shipUpgradeNodes.Count; j++)
                {
                    if(j > 4)
                        tempShip.upgradeWith = 1;
                    tempShip.activeUpgradeNode = tempShip.shipUpgradeNodes[j];
                    tempShip.UpgradeWeaponNode();
                }
                objectGrid.AddID(tempShip);
            }
            

            // One player CommandShip with buildsInstantly set. rand.Next excludes its upper bound,
            // so each offset axis falls in [-10000, 9999].
            for (int i = 0; i < 1; i++)
            {
                Vector3 newLocation = new Vector3(850000, 0, -450000) + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                CommandShip tempShip = new CommandShip();
                tempShip.owner = "player";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tempShip.buildsInstantly = true;                
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                objectGrid.AddID(tempShip);
            }

            // Two player defence platforms scattered around (650000,0,-350000).
            for (int i = 0; i < 2; i++)
            {
                Vector3 newLocation = new Vector3(650000, 0, -350000) + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                DefensePlatform1 tempShip = new DefensePlatform1();
                tempShip.owner = "player";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                objectGrid.AddID(tempShip);
            }                

            // Three artillery cruisers, each given a veterancyExp chosen by index: 10000 for the
            // first, 0 for the second and 1000 for the third.
            for (int i = 0; i < 3; i++)
            {
                Vector3 newLocation = new Vector3(650000, 0, -550000) + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                UArtilleryCruiser tempShip = new UArtilleryCruiser();
                tempShip.owner = "player";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                if(i == 0)
                    tempShip.veterancyExp = 10000;
                else if (i == 1)
                    tempShip.veterancyExp = 0;
                else
                    tempShip.veterancyExp = 1000;

                // The halving runs after Initialize, so it scales whatever currentHealth
                // Initialize gave each selection object.
                for (int j = 0; j < tempShip.selectionObjects.Count; j++)
                {
                    tempShip.selectionObjects[j].currentHealth *= 0.5f;
                }

                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;

                objectGrid.AddID(tempShip);
            }

            // Five player frigate groups scattered around (550000,0,-550000) at full health.
            for (int i = 0; i < 5; i++)
            {
                Vector3 newLocation = new Vector3(550000, 0, -550000) + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                Frigate3GroupU tempShip = new Frigate3GroupU();
                tempShip.owner = "player";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                for (int j = 0; j < tempShip.selectionObjects.Count; j++)
                {
                }
                objectGrid.AddID(tempShip);
            }

            // This loop runs zero times, so no Frigate4Group is spawned.
            for (int i = 0; i < 0; i++)
            {
                Vector3 newLocation = new Vector3(550000, 0, -550000) + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                Frigate4Group tempShip = new Frigate4Group();
                tempShip.owner = "player";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                for (int j = 0; j < tempShip.selectionObjects.Count; j++)
                {
                    tempShip.selectionObjects[j].currentHealth *= 0.5f;
                }
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                objectGrid.AddID(tempShip);
            }

            // Four enemy frigate groups around (-250000,0,-750000). The x offset falls in
            // [-100000, 99999], and the z offset is tripled to [-300000, 299997], which stretches
            // the group along z.
            for (int i = 0; i < 4; i++)
            {
                Vector3 newLocation = new Vector3(-250000, 0, -750000) + new Vector3(rand.Next(-100000, 100000), 0, rand.Next(-100000, 100000)*3);
                Frigate1Group tempShip = new Frigate1Group();
                tempShip.owner = "enemy";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                objectGrid.AddID(tempShip);
            }
            // Four more enemy groups scattered the same way; each of their selection objects then
            // has its currentHealth halved.
            for (int i = 0; i < 4; i++)
            {
                Vector3 newLocation = new Vector3(-250000, 0, -750000) + new Vector3(rand.Next(-100000, 100000), 0, rand.Next(-100000, 100000)*3);
                Frigate2Group tempShip = new Frigate2Group();
                tempShip.owner = "enemy";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                for (int j = 0; j < tempShip.selectionObjects.Count; j++)
                {
                    tempShip.selectionObjects[j].currentHealth *= 0.5f;
                }
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                objectGrid.AddID(tempShip);
            }

            // Two enemy fighter groups near (-650000,0,-750000). Their z scatter is only ±1000,
            // against ±10000 in x.
            for (int i = 0; i < 2; i++)
            {
                Vector3 newLocation = new Vector3(-650000, 0, -750000) + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-1000, 1000));
                UFighterGroup tempShip = new UFighterGroup();
                tempShip.owner = "enemy";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                objectGrid.AddID(tempShip);
            }

            // This loop runs zero times. If it ran, the player CommandCenter would be set to
            // percentBuilt 100 at a fixed, unscattered position.
            for (int i = 0; i < 0; i++)
            {
                Vector3 newLocation = new Vector3(550000, 0, -250000);
                CommandCenter tempShip = new CommandCenter();
                tempShip.owner = "player";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                tempShip.percentBuilt = 100;
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                objectGrid.AddID(tempShip);

                newLocation = new Vector3(650000, 0, -250000) + new Vector3(rand.Next(-1000, 1000), 0, rand.Next(-1000, 1000));
            }

            // This loop also runs zero times, so no enemy CommandCenter is placed at
            // (-550000,0,-250000).
            for (int i = 0; i < 0; i++)
            {
                Vector3 newLocation = new Vector3(-550000, 0, -250000);
                CommandCenter tempShip = new CommandCenter();
                tempShip.owner = "enemy";
                tempShip.Initialize(game1, game1.Content, game1.GraphicsDevice, newLocation, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(tempShip);
                tempShip.currentSystem = this;
                objectGrid.AddID(tempShip);
            }
            

        }
    }
}
