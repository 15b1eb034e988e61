/*
 * Builds three fixed scenes on a SolarSystem, each through one public method that takes the game
 * and an owner string. Each method turns off fog of war and lays scrap belts and an asteroid map
 * through systemGame.level1.asteroidGenerator. It then places a sun billboard and derives
 * systemLight and systemLightA from systemWidth and distanceToSun. Next it creates a Moon at the
 * origin, plus ships that are each registered the same way: Initialize with a fresh index from
 * game1.FindNextNewIndex, add to game1.ActiveObjects, set currentSystem to this system, then
 * objectGrid.AddID. Nothing here removes earlier objects, so a second call on one system adds to
 * what the first placed while overwriting the sun, light and distance fields.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds one system's lighting, sun, celestial bodies and object grid. The InitCinematic
    /// methods fill it in. systemGame must already be set, or the first access throws a
    /// NullReferenceException (BackgroundPlane2, objectGrid and celestialBodies are created with the system).
    /// </summary>
    public partial class SolarSystem
    {

        /// <summary>
        /// Sets up a scene with a red-weighted cloud tint, five scrap belts, four nebula groups,
        /// two player and two enemy formations and a Moon at the origin owned by owner. Ship owners
        /// are hard-coded as "player" or "enemy" whatever owner holds.
        /// </summary>
        public void InitCinematic2(Game1 game1, string owner)
        {

            // Only this cinematic sets the cloud fields; the other two leave systemCloudColor and
            // systemCloudStrength at whatever they already hold.
            systemCloudColor = new Vector3(0.15f,0.01f,0.01f);
            systemCloudStrength = 0.05f;

            // Fog of war is a field on the game object, not on this system, so the change stays
            // after setup until something else sets it.
            game1.fogOfWarOn = false;
            Random seedgen = new Random(game1.RandomSeed());
            // Belts come in pairs on shared centers: a wide and a narrow one around
            // (550000,0,150000) and another pair around (-550000,0,250000). The single belt below
            // sits at (-550000,0,-350000). Each call passes this system as the last argument.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 12500, 0.01f, 1.0f, new Vector3(550000.0f, 0.0f, 150000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000.0f, 12500, 0.01f, 1.0f, new Vector3(550000.0f, 0.0f, 150000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000.0f, 12500, 0.015f, 1.0f, new Vector3(-550000.0f, 0.0f, 250000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000.0f, 12500, 0.01f, 1.0f, new Vector3(-550000.0f, 0.0f, 250000.0f), this);


            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000.0f, 12500, 0.01f, 1.0f, new Vector3(-550000.0f, 0.0f, -350000.0f), this);

            //Nebula Behind Home
            for (int i = 0; i < 1; i++)
            {
                // With i fixed at 0 and j running 0 and 1, offSetPos takes (-150000,0,-150000) and
                // (-150000,0,150000), so each group yields two cluster positions 300000 apart
                // along z.
                for (int j = 0; j < 2; j++)
                {
                    // For j = 0 the center is (-250000,-450000,-50000) + (-150000,0,-150000) =
                    // (-400000,-450000,-200000).
                    Vector3 nebulaPos = new Vector3(-250000.0f, -450000.0f, -50000.0f);
                    Vector3 offSetPos = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    // Two clusters go to the same position with the same extents and size range,
                    // differing only in the last argument, 1 here and 0 on the next line.
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);
                }
            }
            //NEbula Near others asceneray
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // For j = 1 this gives (-450000,-450000,750000) + (-150000,0,150000) =
                    // (-600000,-450000,900000).
                    Vector3 nebulaPos = new Vector3(-450000.0f, -450000.0f, 750000.0f);
                    Vector3 offSetPos = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);
                }
            }
            //Nebula In fromt of the entrance
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // Centers here come out at (100000,-450000,100000) and
                    // (100000,-450000,400000).
                    Vector3 nebulaPos = new Vector3(250000.0f, -450000.0f, 250000.0f);
                    Vector3 offSetPos = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);
                }
            }
            //NEbula literally to the front
            for (int i = 0; i < 2; i++)
            {
                // This group swaps the loop bounds, so i runs 0 and 1 with j at 0. The offsets
                // therefore differ along x, giving centers (-200000,-50000,-700000) and
                // (100000,-50000,-700000).
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebulaPos = new Vector3(-50000.0f, -50000.0f, -550000.0f);
                    Vector3 offSetPos = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    // Only one cluster per position here, with smaller extents
                    // (100000,50000,100000) and sizes (3000,3500) than the groups above.
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(100000.0f, 50000.0f, 100000.0f), new Vector2(3000.0f, 3500.0f), 6, 1.0f, 0);
                }
            }
            // The first argument is 0.05 here, against 0.02 in the other two cinematics.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.05f, 10000, 2.0f, this);

            // Must be set before the sun and lightFactor below, since both read it.
            distanceToSun = 1.5E8f;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);
            Vector3 offNObbie;
            offNObbie = new Vector3(0.8f, 0.05f, -0.5f);
            offNObbie.Normalize();
            // A second sun replaces the first in the Sun field. The direction (0.8,0.05,-0.5) has
            // length about 0.9447, so after normalizing, the sun sits exactly distanceToSun from
            // the origin, near (1.27E8, 7.94E6, -7.94E7). Its third argument works out to 5E9 *
            // 2000 / 1.5E8, about 66667.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * offNObbie, 5E9f * (2000.0f / distanceToSun), 0);


            // lightFactor grows with systemWidth and is capped at 1. With distanceToSun at 1.5E8
            // the divisor is 1.5E7, so a systemWidth of 1500000 gives 0.2 and any width of 7500000
            // or more gives 1. A width of 0 gives 0.
            float lightFactor = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightFactor > 1.0f)
            {
                lightFactor = 1.0f;
            }
            // Toaster Sun

            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightFactor + new Vector3(0.22f, 0.21f, 0.2f);
            // Each light is a base plus a part scaled by lightFactor. At lightFactor 1,
            // systemLight is (0.745,0.71,0.575) and systemLightA is (0.2,0.2,0.2). At 0 only the
            // bases (0.22,0.21,0.2) and (0.1,0.1,0.1) remain.
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightFactor + new Vector3(0.1f, 0.1f, 0.1f);


            // Every jittered spawn position below draws from this generator in order, so the
            // layout depends on the seed game1.RandomSeed returns.
            seedgen = new Random(game1.RandomSeed());
            Vector3 spawnPos;

            // The Moon follows the shared registration order and is then also added to
            // celestialBodies, which no ship joins.
            Moon loadMoon = new Moon();
            loadMoon.planetType = 0;
            loadMoon.owner = owner;
            loadMoon.atmosphereStrength = 0.1f;
            loadMoon.size = 50.0f;
            // Every object in these cinematics is given the same orientation vector (0, 1.57075,
            // 0).
            loadMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)loadMoon);
            loadMoon.currentSystem = this;
            objectGrid.AddID(loadMoon);
            celestialBodies.Add(loadMoon);

            // The same lookAtPoint is used in all three cinematics; here it matches the x of this
            // player formation's base positions.
            game1.lookAtPoint = new Vector3(100000, 0, -500000);


            for (int i = 0; i < 4; i++)
            {
                // Random.Next excludes its upper bound, so x jitter falls in [-1000,999] and z
                // jitter in [-51000,50999]. Base z steps by 90000, giving -650000, -560000,
                // -470000 and -380000 for i = 0 to 3.
                spawnPos = new Vector3(100000, 0.0f, -650000 + i * 90000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-51000, 51000));
                Cruiser1 playerShip = new Cruiser1();
                playerShip.owner = "player";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);

                playerShip.currentSystem = this;


                // Every upgrade node gets two UpgradeWeaponNode calls: one in this pass with
                // upgradeWith at 4 on all nodes, and one in the next pass with 2 and then 1.
                playerShip.upgradeWith = 4;
                // Halves whatever health Initialize left. Only these four player cruisers get the
                // cut.
                playerShip.currentHealth *= 0.5f;
                for (int lv = 0; lv < playerShip.shipUpgradeNodes.Count; lv++)
                {
                    // Each node is made activeUpgradeNode just before UpgradeWeaponNode is called.
                    playerShip.activeUpgradeNode = playerShip.shipUpgradeNodes[lv];
                    playerShip.UpgradeWeaponNode();

                }
                playerShip.upgradeWith = 2;
                for (int lv = 0; lv < playerShip.shipUpgradeNodes.Count; lv++)
                {
                    // Once lv passes 5 the value stays 1 for the rest of the loop, so nodes 0 to 5
                    // get 2 and node 6 onward gets 1. A ship with six or fewer nodes never reaches
                    // 1.
                    if (lv > 5)
                    {
                        playerShip.upgradeWith = 1;
                    }
                    playerShip.activeUpgradeNode = playerShip.shipUpgradeNodes[lv];
                    playerShip.UpgradeWeaponNode();
                }

                // Grid registration here comes after the upgrades, whereas the groups below are
                // added right after currentSystem is set.
                objectGrid.AddID(playerShip);
            }

            for (int i = 0; i < 5; i++)
            {
                // The five FighterGroup objects spread widely, with x jitter of about ±100000 and
                // z of about ±200000, so the 1000 step in base z hardly matters.
                spawnPos = new Vector3(100000, 0.0f, -500000 + i * 1000) + new Vector3(seedgen.Next(-100000, 100000), 0, seedgen.Next(-200000, 200000));
                FighterGroup playerShip = new FighterGroup();
                playerShip.owner = "player";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);
                playerShip.currentSystem = this;
                objectGrid.AddID(playerShip);
            }

            for (int i = 0; i < 2; i++)
            {
                // All spawns share one generator in sequence, so adding, removing or reordering
                // any spawn above shifts every later position.
                spawnPos = new Vector3(100000, 0.0f, -500000 + i * 10000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-100000, 100000));
                Frigate1Group playerShip = new Frigate1Group();
                playerShip.owner = "player";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);
                playerShip.currentSystem = this;
                objectGrid.AddID(playerShip);
            }

            for (int i = 0; i < 2; i++)
            {
                spawnPos = new Vector3(100000, 0.0f, -500000 + i * 10000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-100000, 100000));
                Frigate4Group playerShip = new Frigate4Group();
                playerShip.owner = "player";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);
                playerShip.currentSystem = this;
                objectGrid.AddID(playerShip);
            }

            for (int i = 0; i < 3; i++)
            {
                // Three enemy UCruiser1 form a line at x -130000, with base z stepping by 60000
                // from -500000.
                spawnPos = new Vector3(-130000, 0.0f, -500000 + i * 60000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-51000, 51000));
                UCruiser1 playerShip = new UCruiser1();
                playerShip.owner = "enemy";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);

                playerShip.currentSystem = this;


                // Same two-pass upgrade as the player cruisers, but the switch to 1 comes after lv
                // 4, so only nodes 0 to 4 get 2. No health cut is applied.
                playerShip.upgradeWith = 4;
                for (int lv = 0; lv < playerShip.shipUpgradeNodes.Count; lv++)
                {
                    playerShip.activeUpgradeNode = playerShip.shipUpgradeNodes[lv];
                    playerShip.UpgradeWeaponNode();

                }
                playerShip.upgradeWith = 2;
                for (int lv = 0; lv < playerShip.shipUpgradeNodes.Count; lv++)
                {
                    if (lv > 4)
                    {
                        playerShip.upgradeWith = 1;
                    }
                    playerShip.activeUpgradeNode = playerShip.shipUpgradeNodes[lv];
                    playerShip.UpgradeWeaponNode();
                }

                objectGrid.AddID(playerShip);
            }
            
            for (int i = 0; i < 3; i++)
            {
                // z jitter is drawn from [-151000,149999], around a base z that steps by only
                // 10000.
                spawnPos = new Vector3(-100000, 0.0f, -500000 + i * 10000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-151000, 150000));
                Frigate4GroupU playerShip = new Frigate4GroupU();
                playerShip.owner = "enemy";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);
                playerShip.currentSystem = this;
                objectGrid.AddID(playerShip);
            }

            for (int i = 0; i < 2; i++)
            {
                spawnPos = new Vector3(-100000, 0.0f, -500000 + i * 10000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-151000, 150000));
                Frigate1GroupU playerShip = new Frigate1GroupU();
                playerShip.owner = "enemy";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);
                playerShip.currentSystem = this;
                objectGrid.AddID(playerShip);
            }

            for (int i = 0; i < 3; i++)
            {   
                // A second enemy cruiser line mirrors the first at x 330000, with the same z steps
                // and upgrades.
                spawnPos = new Vector3(330000, 0.0f, -500000 + i * 60000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-51000, 51000));
                UCruiser1 playerShip = new UCruiser1();
                playerShip.owner = "enemy";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);

                playerShip.currentSystem = this;


                playerShip.upgradeWith = 4;
                for (int lv = 0; lv < playerShip.shipUpgradeNodes.Count; lv++)
                {
                    playerShip.activeUpgradeNode = playerShip.shipUpgradeNodes[lv];
                    playerShip.UpgradeWeaponNode();

                }
                playerShip.upgradeWith = 2;
                for (int lv = 0; lv < playerShip.shipUpgradeNodes.Count; lv++)
                {
                    if (lv > 4)
                    {
                        playerShip.upgradeWith = 1;
                    }
                    playerShip.activeUpgradeNode = playerShip.shipUpgradeNodes[lv];
                    playerShip.UpgradeWeaponNode();
                }

                objectGrid.AddID(playerShip);
            }

            for (int i = 0; i < 3; i++)
            {
                spawnPos = new Vector3(300000, 0.0f, -500000 + i * 10000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-151000, 150000));
                Frigate1GroupU playerShip = new Frigate1GroupU();
                playerShip.owner = "enemy";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);
                playerShip.currentSystem = this;
                objectGrid.AddID(playerShip);
            }

            for (int i = 0; i < 6; i++)

            {
                // Six UHeavyFighterGroup objects start further out, base z -700000 stepping by
                // 10000, with wide z jitter.
                spawnPos = new Vector3(300000, 0.0f, -700000 + i * 10000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-151000, 150000));
                UHeavyFighterGroup playerShip = new UHeavyFighterGroup();
                playerShip.owner = "enemy";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);
                playerShip.currentSystem = this;
                objectGrid.AddID(playerShip);
            }


        }


        /// <summary>
        /// Sets up a second scene on the same belt and nebula layout as InitCinematic2, plus one
        /// extra belt, and with 2 as the last argument in most nebula calls. It uses a sparser
        /// asteroid map, four UArtilleryCruiser owned by "player" and one MCS owned by "enemy". The
        /// cloud fields are not touched.
        /// </summary>
        public void InitCinematic3(Game1 game1, string owner)
        {

            // Starts as InitCinematic2 does: fog of war off, then the same five scrap belts.
            game1.fogOfWarOn = false;
            Random seedgen = new Random(game1.RandomSeed());
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 12500, 0.01f, 1.0f, new Vector3(550000.0f, 0.0f, 150000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000.0f, 12500, 0.01f, 1.0f, new Vector3(550000.0f, 0.0f, 150000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(90000.0f, 12500, 0.015f, 1.0f, new Vector3(-550000.0f, 0.0f, 250000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000.0f, 12500, 0.01f, 1.0f, new Vector3(-550000.0f, 0.0f, 250000.0f), this);


            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000.0f, 12500, 0.01f, 1.0f, new Vector3(-550000.0f, 0.0f, -350000.0f), this);

            // A sixth belt appears only in this cinematic, centered 100000 along z from the base
            // position of the MCS below.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(15000.0f, 12500, 0.01f, 1.0f, new Vector3(300000.0f, 0.0f, -600000.0f), this);

            //Nebula Behind Home
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaPos = new Vector3(-250000.0f, -450000.0f, -50000.0f);
                    Vector3 offSetPos = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 0);
                }
            }
            //NEbula Near others asceneray
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaPos = new Vector3(-450000.0f, -450000.0f, 750000.0f);
                    Vector3 offSetPos = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    // This group and the two after it pass 2 in both calls, so each position gets
                    // two identical clusters; the first group above still passes 1 and 0.
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                }
            }
            //Nebula In fromt of the entrance
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 nebulaPos = new Vector3(250000.0f, -450000.0f, 250000.0f);
                    Vector3 offSetPos = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1.0f, 2);
                }
            }
            //NEbula literally to the front
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 nebulaPos = new Vector3(-50000.0f, -50000.0f, -550000.0f);
                    Vector3 offSetPos = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaPos + offSetPos, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(100000.0f, 50000.0f, 100000.0f), new Vector2(3000.0f, 3500.0f), 6, 1.0f, 2);
                }
            }
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.02f, 10000, 2.0f, this);

            distanceToSun = 1.5E8f;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);

            Vector3 offNObbie;
            offNObbie = new Vector3(0.8f, 0.05f, -0.5f);
            offNObbie.Normalize();
            Sun = new SunBillboardEffect();
            // The sun is set up as in InitCinematic2, and the Sun field keeps this second
            // instance.
            Sun.Initialize(game1, distanceToSun * offNObbie, 5E9f * (2000.0f / distanceToSun), 0);
            // Toaster Sun
            float lightFactor = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightFactor > 1.0f)
            {
                lightFactor = 1.0f;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightFactor + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightFactor + new Vector3(0.1f, 0.1f, 0.1f);


            seedgen = new Random(game1.RandomSeed());
            Vector3 spawnPos;

            Moon loadMoon = new Moon();
            loadMoon.planetType = 0;
            loadMoon.owner = owner;
            loadMoon.atmosphereStrength = 0.1f;
            loadMoon.size = 50.0f;
            loadMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)loadMoon);
            loadMoon.currentSystem = this;
            objectGrid.AddID(loadMoon);
            celestialBodies.Add(loadMoon);

            game1.lookAtPoint = new Vector3(100000, 0, -500000);


            for (int i = 0; i < 4; i++)
            {
                // All four artillery cruisers share the base (300000,0,-100000) with only ±1000
                // jitter on x and z, so they start inside a 2000 by 2000 square.
                spawnPos = new Vector3(300000, 0.0f, -100000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-1000, 1000));
                UArtilleryCruiser playerShip = new UArtilleryCruiser();
                playerShip.owner = "player";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);

                playerShip.currentSystem = this;


                // Upgrades run as for InitCinematic2's player cruisers, switching to 1 after lv 5,
                // but currentHealth is left as Initialize set it.
                playerShip.upgradeWith = 4;
                for (int lv = 0; lv < playerShip.shipUpgradeNodes.Count; lv++)
                {
                    playerShip.activeUpgradeNode = playerShip.shipUpgradeNodes[lv];
                    playerShip.UpgradeWeaponNode();

                }
                playerShip.upgradeWith = 2;
                for (int lv = 0; lv < playerShip.shipUpgradeNodes.Count; lv++)
                {
                    if (lv > 5)
                    {
                        playerShip.upgradeWith = 1;
                    }
                    playerShip.activeUpgradeNode = playerShip.shipUpgradeNodes[lv];
                    playerShip.UpgradeWeaponNode();
                }

                objectGrid.AddID(playerShip);
            }

          
            // The loop runs once, so i is 0 and the MCS base is (300000,0,-500000). It gets no
            // upgrade passes.
            for (int i = 0; i < 1; i++)
            {
                spawnPos = new Vector3(300000, 0.0f, -500000 + i * 60000) + new Vector3(seedgen.Next(-1000, 1000), 0, seedgen.Next(-1000, 1000));
                MCS playerShip = new MCS();
                playerShip.owner = "enemy";
                playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add((GameObject)playerShip);

                playerShip.currentSystem = this;

                objectGrid.AddID(playerShip);
            }
           



        }


        /// <summary>
        /// Sets up a third scene: two scrap belts, no nebulae, the same sun and light as the
        /// others, one MCS owned by "player" at a fixed spot, a Moon owned by owner and an asteroid
        /// map laid last.
        /// </summary>
        public void InitCinematic4(Game1 game1, string owner)
        {

            game1.fogOfWarOn = false;
            Random seedgen = new Random(game1.RandomSeed());
            // These belts sit 35000 below the plane at mirrored centers (550000,-35000,250000) and
            // (-550000,-35000,-250000). They pass 125000 as the second argument, where the other
            // cinematics pass 12500.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(75000.0f, 125000, 0.015f, 1.0f, new Vector3(550000.0f, -35000.0f, 250000.0f), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(75000.0f, 125000, 0.015f, 1.0f, new Vector3(-550000.0f, -35000.0f, -250000.0f), this);

            distanceToSun = 1.5E8f;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E9f / distanceToSun, 0);

            Vector3 offNObbie;
            offNObbie = new Vector3(0.8f, 0.05f, -0.5f);
            offNObbie.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * offNObbie, 5E9f * (2000.0f / distanceToSun), 0);
            // Toaster Sun
            float lightFactor = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightFactor > 1.0f)
            {
                lightFactor = 1.0f;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightFactor + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightFactor + new Vector3(0.1f, 0.1f, 0.1f);

            Vector3 spawnPos;

            // No jitter is applied, so the MCS starts at (600000,0,400000) whatever the seed.
            spawnPos = new Vector3(600000, 0.0f, 400000);
            MCS playerShip = new MCS();
            playerShip.owner = "player";
            playerShip.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)playerShip);
            playerShip.currentSystem = this;

            objectGrid.AddID(playerShip);

            seedgen = new Random(game1.RandomSeed());
            Moon loadMoon = new Moon();
            loadMoon.planetType = 0;
            loadMoon.owner = owner;
            loadMoon.atmosphereStrength = 0.1f;
            loadMoon.size = 50.0f;
            loadMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0.0f, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add((GameObject)loadMoon);
            loadMoon.currentSystem = this;
            objectGrid.AddID(loadMoon);
            celestialBodies.Add(loadMoon);

            // Unlike the other two cinematics, the asteroid map is laid after the ship and Moon
            // are registered.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.02f, 10000, 2.0f, this);

            // lookAtPoint stays at (100000,0,-500000) even though this scene's only ship starts at
            // (600000,0,400000).
            game1.lookAtPoint = new Vector3(100000, 0, -500000);

        }
    }
}
