/*
 * Builds one fixed, hand-placed scene inside a SolarSystem: it sets the sun, the light and fog
 * colours and background nebula clusters, then creates a moon, a scrap spawner, player and enemy
 * bases and fleets, crates and a scrap belt. Every spawned unit goes through the same steps:
 * Initialize with an index from game1.FindNextNewIndex, add to game1.ActiveObjects, set
 * currentSystem, then register with objectGrid. The player command center and the command ship are
 * driven through their own Update calls so that their build queues produce structures while setup
 * is still running. The last steps scan ActiveObjects to clear super-weapon countdowns, then aim
 * the camera.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Steamworks;

namespace EmpyreanFrontier
{
	/// <summary>
	/// The SolarSystem class is a manager of solar systems, which is the basic building block in the galaxy
	/// </summary>
	public partial class SolarSystem 
	{
		/// <summary>
		/// Populates this system with a scripted layout. The owner argument is applied only to the
		/// moon; every other object gets a literal owner string ("player", "enemy" or "neutral").
		/// </summary>
		public void InitTutorial7(Game1 game1, string owner)
		{
			systemTypeString2 = "tutorial7";
			// With 150,000,000, the size passed to the first Sun below is 5,000,000,000 /
			// 150,000,000 ≈ 33.3.
			distanceToSun = (Single)150000000;
			Sun = new SunBillboardEffect();
			// This sun's position is distanceToSun times an unnormalised direction, so it lies
			// 150,000,000 × |(0.8, 0.05, -0.5)| ≈ 150,000,000 × 0.945 ≈ 141.7 million units from
			// the origin.
			Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / distanceToSun, 0);
			Vector3 direction = new Vector3(0.8f, 0.05f, -0.5f);
			// Normalising gives the second sun an exact distance of 150,000,000 along the same
			// heading.
			direction.Normalize();
			Sun = new SunBillboardEffect();
			// The size here is 5,000,000,000 × (2000 / 150,000,000) ≈ 66,667. The second Sun
			// replaces the first in the field.
			Sun.Initialize(game1, distanceToSun * direction, 5000000000 * (2000 / distanceToSun), 0);
			// The light factor grows with systemWidth relative to a tenth of distanceToSun and is
			// capped at 1. For example, systemWidth = 1,000,000 gives 2,000,000 / 15,000,000 ≈
			// 0.133.
			float systemLightFactor = systemWidth * 2 / (distanceToSun * 0.1f);
			if (systemLightFactor > 1.00f) systemLightFactor = 1.00f;
			// At a factor of 1 this is (0.745, 0.71, 0.575), and at 0 only the base (0.22, 0.21,
			// 0.20) remains. Lines further down assign fixed values to systemLight and
			// systemLightA again.
			systemLight = new Vector3(0.525f, 0.500f, 0.375f) * systemLightFactor + new Vector3(0.22f, 0.21f, 0.20f);
			systemLightA = new Vector3(0.100f, 0.100f, 0.100f) * systemLightFactor + new Vector3(0.1f, 0.1f, 0.1f);
			systemCloudColor = new Vector3(0.15f, 0.125f, 0.25f);
			systemCloudStrength = 0.5f;
			systemFogColor = new Vector3(0.25f, 0.25f, 0.5f);
			systemFogStrength = 0.5f;
			// One strength value is shared by every nebula cluster added below.
			Single nebulaStrength = 0.25f;
			for (int xx = 0; xx < 2; xx++)
			{
				for (int zz = 0; zz < 2; zz++)
				{
					Vector3 nebulaCenterPosition = new Vector3(150000, -50000, -350000);
					// The offset is not random. xx and zz each take the values 0 and 1, which
					// gives -150,000 or +150,000. The four clusters therefore sit on the corners
					// of a 300,000-unit square around the centre, for example (0, -50000, -500000)
					// and (300000, -50000, -200000).
					Vector3 randomPos = new Vector3(300000 * xx - 150000, 0, 300000 * zz - 150000);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenterPosition + randomPos, new Vector3(0, 0, 0), new Vector3(200000, 100000, 200000), new Vector2(3000, 3500), 12, nebulaStrength, 3);
				}
			}

			// xx takes only the value 0, so the x offset is always -150,000. The two passes put
			// cluster pairs at (-700000, -450000, -200000) and (-700000, -450000, 100000).
			for (int xx = 0; xx < 1; xx++)
			{
				for (int zz = 0; zz < 2; zz++)
				{
					Vector3 nebulaCenterPosition = new Vector3(-550000, -450000, -50000);
					Vector3 randomPos = new Vector3(300000 * xx - 150000, 0, 300000 * zz - 150000);
					// Two clusters are added at the same spot, differing only in the last argument
					// (3 and then 2).
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenterPosition + randomPos, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, nebulaStrength, 3);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenterPosition + randomPos, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, nebulaStrength, 2);
				}
			}
			// Same two-by-one pattern as the loop above: the two positions are (-800000, -450000,
			// 600000) and (-800000, -450000, 900000).
			for (int xx = 0; xx < 1; xx++)
			{
				for (int zz = 0; zz < 2; zz++)
				{
					Vector3 nebulaCenterPosition = new Vector3(-650000, -450000, 750000);
					Vector3 randomPos = new Vector3(300000 * xx - 150000, 0, 300000 * zz - 150000);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenterPosition + randomPos, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, nebulaStrength, 3);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenterPosition + randomPos, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, nebulaStrength, 2);
				}
			}
			
			// Here zz takes only the value 0, so z is always offset by -150,000. The two clusters
			// land at (-200000, -50000, -700000) and (100000, -50000, -700000).
			for (int xx = 0; xx < 2; xx++)
			{
				for (int zz = 0; zz < 1; zz++)
				{
					Vector3 nebulaCenterPosition = new Vector3(-50000, -50000, -550000);
					Vector3 randomPos = new Vector3(300000 * xx - 150000, 0, 300000 * zz - 150000);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenterPosition + randomPos, new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, nebulaStrength, 2);
				}
			}
			// The two clusters land at (500000, -150000, -100000) and (800000, -150000, -100000).
			for (int xx = 0; xx < 2; xx++)
			{
				for (int zz = 0; zz < 1; zz++)
				{
					Vector3 nebulaCenterPosition = new Vector3(650000, -150000, 50000);
					Vector3 randomPos = new Vector3(300000 * xx - 150000, 0, 300000 * zz - 150000);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaCenterPosition + randomPos, new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000, 4500), 6, nebulaStrength, 3);
				}
			}
			// These fixed values replace the width-scaled lighting computed above.
			systemLight = new Vector3(0.55f, 0.525f, 0.500f);
			systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

			// The generator takes its seed from game1.RandomSeed(), so object jitter below follows
			// whatever that method returns.
			Random rnd = new Random(game1.RandomSeed());
			
			Vector3 basePointer = new Vector3(500000, 0, -500000);
			// First camera target. It is overwritten by the final assignment at the end of the
			// method.
			game1.lookAtPoint = basePointer;

			systemLight = new Vector3(0.55f, 0.525f, 0.500f);
			systemLightA = new Vector3(0.15f, 0.15f, 0.15f);
			// The sun is rebuilt much closer. Its size becomes 5,000,000,000 / 6,000,000 ≈ 833,
			// and its position is 6,000,000 × (-0.8, 0.25, -0.5) = (-4,800,000, 1,500,000,
			// -3,000,000), with no normalisation. This Sun is the one left when the method
			// returns.
			distanceToSun = (Single)6000000;
			Sun = new SunBillboardEffect();
			Sun.Initialize(game1, distanceToSun * new Vector3(-0.8f, 0.25f, -0.5f), 5000000000 / distanceToSun, 0);

			// rnd is recreated here, so every rnd.Next draw below comes from this second seed.
			rnd = new Random(game1.RandomSeed());

			Moon moon;

			moon = new Moon();
			moon.planetType = 0;
			moon.owner = owner;
			moon.atmosphereStrength = 0.1f;
			moon.size = 50f;
			// 1.57075 radians is roughly a quarter turn about the Y axis. The same rotation is
			// used for almost every object placed in this method.
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-480000, 0, -480000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			objectGrid.AddID(moon);
			// Unlike the units below, the moon is also added to celestialBodies.
			celestialBodies.Add(moon);

			// Sets techLevel to 4 for every player whose factionName is "player". This happens
			// before the command center's build sequence runs further down.
			for (int j = 0; j < game1.level1.players.Count; j++)
			{
				if (game1.level1.players[j].factionName == "player")
				{
					game1.level1.players[j].techLevel = 4;
				}
			}
			for (int i = 0; i < 1; i++)
			{
				// rnd.Next excludes its upper bound, so each offset lies in [-50000, 49999]. The
				// spawner's x coordinate is therefore between -805,000 and -705,001.
				Vector3 scrapAreaPos = new Vector3(-755000, 0, -955000) + new Vector3(rnd.Next(-50000, 50000), 0, rnd.Next(-50000, 50000));
				ScrapSpawner scrapscooter = new ScrapSpawner();
				scrapscooter.owner = "neutral";
				scrapscooter.Initialize(game1, game1.Content, game1.GraphicsDevice, scrapAreaPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				// Scan range 200,000 and value threshold 500,000, with both timers at 1 and three
				// scrap per spawn.
				scrapscooter.scrapScanRange = 200000;
				scrapscooter.scrapValueThreshold = 500000;
				scrapscooter.scrapScanTimerMax = 1;
				scrapscooter.scrapSpawnTimerMax = 1;
				scrapscooter.numScrapToSpawn = 3;
				game1.ActiveObjects.Add(scrapscooter);
				scrapscooter.currentSystem = this;
				objectGrid.AddID(scrapscooter);
			}
			for (int i = 0; i < 1; i++)
			{
				// The player base sits at (-350000, 0, 300000). The camera ends up aimed 50,000
				// units from it along z.
				Vector3 commandCenterPos = new Vector3(-350000, 0, 300000);
				CommandCenter commandCenter = new CommandCenter();
				commandCenter.owner = "player";
				commandCenter.Initialize(game1, game1.Content, game1.GraphicsDevice, commandCenterPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				// Marked fully built so that it starts working straight away.
				commandCenter.percentBuilt = 100;
				game1.ActiveObjects.Add(commandCenter);
				commandCenter.currentSystem = this;
				// With buildsInstantly set, each build order below is expected to finish within
				// the three Update calls that follow it. The flag is cleared again once the
				// sequence is done.
				commandCenter.buildsInstantly = true;
				// Each build order follows the same recipe: choose the object, flag the change,
				// place the cursor relative to the center, enable buildAI, then call Update three
				// times with game1.time. The orders run in this sequence: reactor, reactor,
				// waveTurret, cruiserShipyard, reactor, reactor, superLaser.
				commandCenter.objectToBuild = "reactor";
				commandCenter.objectToBuildChanged = true;
				// The cursor offset (-1000, 0, -1000) puts each reactor order at (-351000, 0,
				// 299000).
				commandCenter.cursorPos = commandCenter.position + new Vector3(-1000, 0, -1000);
				commandCenter.buildAI = true;
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.objectToBuild = "reactor";
				commandCenter.objectToBuildChanged = true;
				commandCenter.cursorPos = commandCenter.position + new Vector3(-1000, 0, -1000);
				commandCenter.buildAI = true;
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.objectToBuild = "waveTurret";
				commandCenter.objectToBuildChanged = true;
				// The waveTurret is placed at (-250000, 0, 200000), 100,000 units off in both x
				// and z.
				commandCenter.cursorPos = commandCenter.position + new Vector3(100000, 0, -100000);
				commandCenter.buildAI = true;
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.objectToBuild = "cruiserShipyard";
				commandCenter.objectToBuildChanged = true;
				// The cruiserShipyard is placed 50,000 units to the -x side, at (-400000, 0,
				// 300000).
				commandCenter.cursorPos = commandCenter.position + new Vector3(-50000, 0, 0);
				commandCenter.buildAI = true;
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.objectToBuild = "reactor";
				commandCenter.objectToBuildChanged = true;
				commandCenter.cursorPos = commandCenter.position + new Vector3(-1000, 0, -1000);
				commandCenter.buildAI = true;
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.objectToBuild = "reactor";
				commandCenter.objectToBuildChanged = true;
				commandCenter.cursorPos = commandCenter.position + new Vector3(-1000, 0, -1000);
				commandCenter.buildAI = true;
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.objectToBuild = "superLaser";
				commandCenter.objectToBuildChanged = true;
				// The superLaser is placed at (-360000, 0, 290000).
				commandCenter.cursorPos = commandCenter.position + new Vector3(-10000, 0, -10000);
				commandCenter.buildAI = true;
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				// From here on the center builds at normal pace. It is added to objectGrid only
				// after the whole sequence has run.
				commandCenter.buildsInstantly = false;
				objectGrid.AddID(commandCenter);
			}
			// Two enemy Frigate1Group units at the same point, with a Frigate3Group 50,000 units
			// further along z and a Frigate4Group 50,000 units nearer.
			for (int i = 0; i < 2; i++)
			{
				Vector3 frigateGroupPos = new Vector3(50000, 0, 500000);
				Frigate1Group frigateGroup = new Frigate1Group();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 1; i++)
			{
				Vector3 frigateGroupPos = new Vector3(50000, 0, 550000);
				Frigate3Group frigateGroup = new Frigate3Group();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 1; i++)
			{
				Vector3 frigateGroupPos = new Vector3(50000, 0, 450000);
				Frigate4Group frigateGroup = new Frigate4Group();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-350000, 0, -150000);
				Frigate1GroupU frigateGroup = new Frigate1GroupU();
				frigateGroup.owner = "player";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
				Buff buff = new Buff();
				buff.type = "homingMissile";
				buff.infiniteTime = true;
				buff.strength = 0.75f;
				buff.strength2 = 5f;
				buff.firesProjectile = true;
				buff.cooldownTimerMax = 1;
			}
			for (int i = 0; i < 1; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-350000, 0, -150000);
				Frigate1Group frigateGroup = new Frigate1Group();
				frigateGroup.owner = "player";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				// Leaves this group exactly 100 experience short of its maximum.
				frigateGroup.veterancyExp = frigateGroup.maxVeterancyExp - 100;
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
				Buff buff = new Buff();
				buff.type = "homingMissile";
				buff.infiniteTime = true;
				buff.strength = 0.75f;
				buff.strength2 = 5f;
				buff.firesProjectile = true;
				buff.cooldownTimerMax = 1;
			}
			// Seven player Frigate4Group units, all placed at the same spot.
			for (int i = 0; i < 7; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-250000, 0, -150000);
				Frigate4Group frigateGroup = new Frigate4Group();
				frigateGroup.owner = "player";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(250000, 0, -150000);
				Frigate4Group frigateGroup = new Frigate4Group();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(250000, 0, -150000);
				Frigate1Group frigateGroup = new Frigate1Group();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 1; i++)
			{
				Vector3 cruiserPos = new Vector3(-350000, 0, -150000);
				Cruiser1 cruiser = new Cruiser1();
				cruiser.owner = "player";
				cruiser.Initialize(game1, game1.Content, game1.GraphicsDevice, cruiserPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				// The cruiser starts at half of the health that Initialize gave it.
				cruiser.currentHealth = cruiser.currentHealth * 0.5f;
				game1.ActiveObjects.Add(cruiser);
				cruiser.currentSystem = this;
				objectGrid.AddID(cruiser);
			}
			// Jitter is drawn the same way as for the scrap spawner, so this group lands within
			// ±50,000 of (-855000, 0, -955000), near the spawner.
			for (int i = 0; i < 1; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-855000, 0, -955000) + new Vector3(rnd.Next(-50000, 50000), 0, rnd.Next(-50000, 50000));
				AdvancedFighterGroup1 frigateGroup = new AdvancedFighterGroup1();
				frigateGroup.owner = "player";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}

			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-350000, 0, -150000);
				FighterGroup frigateGroup = new FighterGroup();
				frigateGroup.owner = "player";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(350000, 0, 750000);
				AdvancedFighterGroup1 frigateGroup = new AdvancedFighterGroup1();
				frigateGroup.owner = "player";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(650000, 0, 750000);
				UAdvancedFighterGroup1 frigateGroup = new UAdvancedFighterGroup1();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			RandomCrate crate;
			crate = new RandomCrate();
			crate.owner = "neutral";
			// Crates are initialised with index 0 instead of a FindNextNewIndex value. They go
			// into game1.RandomCrates, not into ActiveObjects or objectGrid.
			crate.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0);
			crate.currentSystem = this;
			game1.RandomCrates.Add(crate);


			TestEffectSpawner TestEffectSpawner;
			TestEffectSpawner = new TestEffectSpawner();
			TestEffectSpawner.owner = "neutral";
			TestEffectSpawner.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-600000, 0, 300000), new Vector3(0, 0, 0), 0);
			TestEffectSpawner.currentSystem = this;
			// The effect spawner is stored in the same RandomCrates list as the crates.
			game1.RandomCrates.Add(TestEffectSpawner);

			// This enemy center gets one reactor order with no buildsInstantly flag, then three
			// Update calls.
			for (int i = 0; i < 1; i++)
			{
				Vector3 commandCenterPos = new Vector3(130000, 0, 0);
				CommandCenter commandCenter = new CommandCenter();
				commandCenter.owner = "enemy";
				commandCenter.Initialize(game1, game1.Content, game1.GraphicsDevice, commandCenterPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				commandCenter.percentBuilt = 100;
				game1.ActiveObjects.Add(commandCenter);
				commandCenter.currentSystem = this;
				commandCenter.objectToBuild = "reactor";
				commandCenter.objectToBuildChanged = true;
				commandCenter.cursorPos = commandCenter.position + new Vector3(-1000, 0, -1000);
				commandCenter.buildAI = true;
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				commandCenter.Update(game1.time);
				// Shields are set to 0 and health to 1 after the updates, so the center starts a
				// single point from destruction.
				commandCenter.currentShields = 0;
				commandCenter.currentHealth = 1;
				objectGrid.AddID(commandCenter);
			}

			for (int i = 0; i < 1; i++)
			{
				// A second enemy center with no build orders, also left on 1 health and no
				// shields.
				Vector3 commandCenterPos = new Vector3(100000, 0, 300000);
				CommandCenter commandCenter = new CommandCenter();
				commandCenter.owner = "enemy";
				commandCenter.Initialize(game1, game1.Content, game1.GraphicsDevice, commandCenterPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				commandCenter.percentBuilt = 100;
				game1.ActiveObjects.Add(commandCenter);
				commandCenter.currentSystem = this;
				commandCenter.currentShields = 0;
				commandCenter.currentHealth = 1;
				objectGrid.AddID(commandCenter);
			}

			crate = new RandomCrate();
			crate.owner = "neutral";
			// Two more crates at (0, 0, -300000) and (-400000, 0, 0).
			crate.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, -300000), new Vector3(0, 0, 0), 0);
			crate.currentSystem = this;
			game1.RandomCrates.Add(crate);

			crate = new RandomCrate();
			crate.owner = "neutral";
			crate.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-400000, 0, 0), new Vector3(0, 0, 0), 0);
			crate.currentSystem = this;
			game1.RandomCrates.Add(crate);

			for (int i = 0; i < 0; i++)
			{
				Vector3 fightergroupPos = new Vector3(130000, 0, -300000);
				UFighterGroup fighterGroup = new UFighterGroup();
				fighterGroup.owner = "enemy";
				fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, fightergroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				fighterGroup.unitStance = "holdPosition";
				game1.ActiveObjects.Add(fighterGroup);
				fighterGroup.currentSystem = this;
				objectGrid.AddID(fighterGroup);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 fightergroupPos = new Vector3(180000, 0, -300000);
				Frigate1GroupU fighterGroup = new Frigate1GroupU();
				fighterGroup.owner = "enemy";
				fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, fightergroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				fighterGroup.unitStance = "holdPosition";
				game1.ActiveObjects.Add(fighterGroup);
				fighterGroup.currentSystem = this;
				objectGrid.AddID(fighterGroup);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 fightergroupPos = new Vector3(-100000, 0, -300000);
				UHeavyFighterGroup fighterGroup = new UHeavyFighterGroup();
				fighterGroup.owner = "enemy";
				fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, fightergroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				fighterGroup.unitStance = "holdPosition";
				game1.ActiveObjects.Add(fighterGroup);
				fighterGroup.currentSystem = this;
				objectGrid.AddID(fighterGroup);
			}
			// Ten player UHeavyFighterGroup units stacked on one point.
			for (int i = 0; i < 10; i++)
			{
				Vector3 fightergroupPos = new Vector3(300000, 0, -700000);
				UHeavyFighterGroup fighterGroup = new UHeavyFighterGroup();
				fighterGroup.owner = "player";
				fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, fightergroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(fighterGroup);
				fighterGroup.currentSystem = this;
				objectGrid.AddID(fighterGroup);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-100000, 0, -700000);
				Frigate1GroupU frigateGroup = new Frigate1GroupU();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			// Ten enemy UFighterGroup units at (-100000, 0, -700000), with ten enemy
			// Frigate4GroupU units at (700000, 0, -700000) below.
			for (int i = 0; i < 10; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-100000, 0, -700000);
				UFighterGroup frigateGroup = new UFighterGroup();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			for (int i = 0; i < 10; i++)
			{
				Vector3 frigateGroupPos = new Vector3(700000, 0, -700000);
				Frigate4GroupU frigateGroup = new Frigate4GroupU();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			// Three player cruisers, each starting at half health, like the one above.
			for (int i = 0; i < 3; i++)
			{
				Vector3 cruiserPos = new Vector3(700000, 0, -300000);
				Cruiser1 cruiser = new Cruiser1();
				cruiser.owner = "player";
				cruiser.Initialize(game1, game1.Content, game1.GraphicsDevice, cruiserPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				cruiser.currentHealth = cruiser.currentHealth * 0.5f;
				game1.ActiveObjects.Add(cruiser);
				cruiser.currentSystem = this;
				objectGrid.AddID(cruiser);
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-100000, 0, -700000);
				UAdvancedFighterGroup1 frigateGroup = new UAdvancedFighterGroup1();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}
			// Adds a scrap belt centred on (350000, 0, -550000) in this system.
			systemGame.level1.asteroidGenerator.CreateScrapBelt(15000, 12500, 0.01f, 1, new Vector3(350000, 0, -550000), this);
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(350000 + 80000 * i, 0, -550000);
				UCruiser1 cruiser = new UCruiser1();
				cruiser.owner = "enemy";
				cruiser.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, (float)(5.21489), 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(cruiser);
				cruiser.baseSpeed = 0;
				cruiser.speed = 0;
				cruiser.currentSystem = this;
				cruiser.veterancyExp = cruiser.maxVeterancyExp;
				cruiser.unitStance = "holdPosition";
				cruiser.upgradeWith = 4;
				cruiser.activeUpgradeNode = cruiser.shipUpgradeNodes[0];
				cruiser.UpgradeWeaponNode();
				cruiser.upgradeWith = 9;
				cruiser.activeUpgradeNode = cruiser.shipUpgradeNodes[1];
				cruiser.UpgradeWeaponNode();
				for (int j = 0; j < cruiser.shipUpgradeNodes.Count; j++)
				{
					if (j == 4 || j == 5 || j == 8 || j == 9) cruiser.upgradeWith = 1;
					else if (j == 2 || j == 3) cruiser.upgradeWith = 3;
					else cruiser.upgradeWith = 2;
					cruiser.activeUpgradeNode = cruiser.shipUpgradeNodes[j];
					cruiser.UpgradeWeaponNode();
				}
				objectGrid.AddID(cruiser);
			}
			for (int i = 0; i < 1; i++)
			{
				// The command ship is jittered by up to ±10,000 on x and z around (-150000, 0,
				// -450000).
				Vector3 commandShipPos = new Vector3(-150000, 0, -450000) + new Vector3(rnd.Next(-10000, 10000), 0, rnd.Next(-10000, 10000));
				CommandShip commandShip = new CommandShip();
				commandShip.owner = "player";
				commandShip.Initialize(game1, game1.Content, game1.GraphicsDevice, commandShipPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				// Sets veterancy experience to a flat 2,000,000.
				commandShip.veterancyExp = 2000000;
				game1.ActiveObjects.Add(commandShip);
				commandShip.currentSystem = this;
				// Instant building is switched on, and unlike on the command center it is not
				// switched off afterwards.
				commandShip.buildsInstantly = true;
				// Repeats the techLevel = 4 assignment for "player" factions right before the
				// ship's build order.
				for (int h = 0; h < game1.level1.players.Count; h++)
				{
					if (game1.level1.players[h].factionName == "player")
					{
						game1.level1.players[h].techLevel = 4;
					}
				}
				commandShip.objectToBuild = "SSuperMissile";
				commandShip.objectToBuildChanged = true;
				// The super missile is placed 1,000 units along -z from the ship, with a single
				// Update call.
				commandShip.cursorPos = commandShip.position + new Vector3(0, 0, -1000);
				commandShip.buildAI = true;
				commandShip.Update(game1.time);
				objectGrid.AddID(commandShip);
			}
			// This runs after both build sequences, so any object now in ActiveObjects whose
			// typeOfObject is "SSuperMissile" has its countdown set to 0.
			for (int j = 0; j < game1.ActiveObjects.Count; j++)
			{
				if (game1.ActiveObjects[j].typeOfObject == "SSuperMissile") game1.ActiveObjects[j].superWeaponCountdown = 0;
			}
			// A separate pass does the same for objects of type "superLaser".
			for (int j = 0; j < game1.ActiveObjects.Count; j++)
			{
				if (game1.ActiveObjects[j].typeOfObject == "superLaser") game1.ActiveObjects[j].superWeaponCountdown = 0;
			}
			for (int i = 0; i < 0; i++)
			{
				Vector3 frigateGroupPos = new Vector3(-170000, 0, -550000) + new Vector3(rnd.Next(-10000, 10000), 0, rnd.Next(-10000, 10000));
				Frigate1GroupU frigateGroup = new Frigate1GroupU();
				frigateGroup.owner = "enemy";
				frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, frigateGroupPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
				game1.ActiveObjects.Add(frigateGroup);
				frigateGroup.currentSystem = this;
				objectGrid.AddID(frigateGroup);
			}

			// Final camera target, which replaces basePointer.
			game1.lookAtPoint = new Vector3(-350000, 0, 350000);
		}
	}
}
