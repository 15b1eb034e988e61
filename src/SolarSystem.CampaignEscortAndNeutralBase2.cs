/*
 * Three scripted campaign skirmish maps are built on the current SolarSystem, and each method runs
 * the same sequence. It places the sun and sets the light colours from it, then adds scenery
 * (scrap belts, planets and moons, or asteroid belts, plus background nebula clusters). It gives
 * every player whose faction is not "neutral" tech level 1, then spawns each faction's starting
 * fleet through AddRogueFleetUnits at a position chosen by faction name. The methods read
 * systemWidth (and one reads systemLength) and write Sun, systemLight and systemLightA, so
 * systemWidth must already be set when they are called.
 */
using Microsoft.Xna.Framework;
using System;

namespace EmpyreanFrontier
{
	public partial class SolarSystem
	{
		/// <summary>
		/// Ring map with green fog: a scrap field and several nebula clusters surround faction
		/// fleets. "neutral1" spawns near the centre, and the other non-neutral factions are spaced
		/// evenly around a wider ring.
		/// </summary>
		public void InitCampaignSkirmishNeutralBase2(Game1 game1, string owner)
		{
			this.distanceToSun = 1.5E+08f;
			this.Sun = new SunBillboardEffect();
			this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
			Vector3 sunDirection = new Vector3(0.8f, 0.05f, -0.5f);
			sunDirection.Normalize();
			// The Sun field ends up holding this second effect, built along the unit-length
			// direction. Its size argument is 5E9 * 2000 / 1.5E8 ≈ 66,667, and the position is
			// 1.5E8 times the normalised (0.8, 0.05, -0.5) vector, whose raw length is about
			// 0.945.
			this.Sun = new SunBillboardEffect();
			this.Sun.Initialize(game1, this.distanceToSun * sunDirection, 5E+09f * ((float)2000 / this.distanceToSun), 0);
			// Light scales with system width relative to a tenth of the sun distance, capped at 1.
			// With systemWidth = 3,000,000 the value is 6E6 / 1.5E7 = 0.4, so systemLight = (0.21,
			// 0.2, 0.15) + (0.22, 0.21, 0.2) = (0.43, 0.41, 0.35). Any width of 7,500,000 or more
			// gives full brightness.
			float bright = (float)(this.systemWidth * 2) / (this.distanceToSun * 0.1f);
			if (bright > 1f)
			{
				bright = 1f;
			}
			this.systemLight = new Vector3(0.5250f, 0.5f, 0.375f) * bright + new Vector3(0.22f, 0.21f, 0.2f);
			this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * bright + new Vector3(0.1f, 0.1f, 0.1f);
			this.systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
			this.systemCloudStrength = 0.5f;
			this.systemFogColor = new Vector3(0.25f, 0.5f, 0.15f);
			this.systemFogStrength = 0.5f;
			// Five scrap belts share the same parameters and differ only in centre, all at y =
			// -35,000. The last three are clustered near the origin, and the first two sit near
			// (600,000 to 725,000, 700,000).
			this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(600000f, -35000f, 700000f), this);
			this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(725000f, -35000f, 700000f), this);
			this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(125000f, -35000f, 50000f), this);
			this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(50000f, -35000f, 50000f), this);
			this.systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1f, new Vector3(80000f, -35000f, 40000f), this);
			// The loop index i runs only over 0, so the offset formula 300000*i - 150000 gives
			// -150,000 on X. Index j gives -150,000 and +150,000 on Z. The block therefore adds
			// two positions and two clusters at each, one with last argument 1 and one with 0.
			for (int bpi = 0; bpi < 1; bpi++)
			{
				for (int bpj = 0; bpj < 2; bpj++)
				{
					Vector3 nebulaCenter = new Vector3(-250000f, -450000f, -50000f);
					Vector3 shift = new Vector3((float)(300000 * bpi - 150000), 0f, (float)(300000 * bpj - 150000));
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter + shift, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 1);
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter + shift, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
				}
			}
			for (int bpi2 = 0; bpi2 < 1; bpi2++)
			{
				for (int bpj2 = 0; bpj2 < 2; bpj2++)
				{
					Vector3 nebulaCenter2 = new Vector3(-450000f, -450000f, 750000f);
					Vector3 shift2 = new Vector3((float)(300000 * bpi2 - 150000), 0f, (float)(300000 * bpj2 - 150000));
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter2 + shift2, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 1);
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter2 + shift2, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
				}
			}
			for (int bpi3 = 0; bpi3 < 1; bpi3++)
			{
				for (int bpj3 = 0; bpj3 < 2; bpj3++)
				{
					Vector3 nebulaCenter3 = new Vector3(250000f, -450000f, 250000f);
					Vector3 shift3 = new Vector3((float)(300000 * bpi3 - 150000), 0f, (float)(300000 * bpj3 - 150000));
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter3 + shift3, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 1);
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter3 + shift3, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
				}
			}
			// Here the loop counts are swapped, so the two positions differ in X (-150,000 and
			// +150,000) while Z stays at -150,000. Each position gets one cluster with a smaller
			// extent (100,000 x 50,000 x 100,000) and a smaller size pair.
			for (int bpi4 = 0; bpi4 < 2; bpi4++)
			{
				for (int bpj4 = 0; bpj4 < 1; bpj4++)
				{
					Vector3 nebulaCenter4 = new Vector3(-50000f, -50000f, -550000f);
					Vector3 shift4 = new Vector3((float)(300000 * bpi4 - 150000), 0f, (float)(300000 * bpj4 - 150000));
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter4 + shift4, new Vector3(0f, 0f, 0f), new Vector3(100000f, 50000f, 100000f), new Vector2(3000f, 3500f), 6, 1f, 0);
				}
			}
			this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.05f, 10000f, 2f, this);
			// The comparison is exact, so "neutral1" and every other name apart from "neutral"
			// also receives tech level 1.
			for (int i = 0; i < game1.level1.players.Count; i++)
			{
				if (game1.level1.players[i].factionName != "neutral")
				{
					game1.level1.players[i].techLevel = 1;
				}
			}
			Random random = new Random(game1.RandomSeed());
			Vector3 pos3 = new Vector3(1.25E+06f, 0f, 0f);
			float angle3 = MathHelper.PiOver4;
			// The count is lowered by at most one, and only when the player at index 1 is an
			// observer. An observer at any other index is still counted in the angular spacing
			// below.
			int numberOfPlayers = game1.level1.players.Count;
			for (int j = 0; j < game1.level1.players.Count; j++)
			{
				if (game1.level1.players[j].factionType == "observer" && j == 1)
				{
					numberOfPlayers--;
				}
			}
			// The "neutral1" test must come before the general non-neutral test, because
			// "neutral1" differs from "neutral" and would otherwise be placed on the outer ring
			// and advance the angle.
			for (int j2 = 0; j2 < game1.level1.players.Count; j2++)
			{
				if (game1.level1.players[j2].factionName == "neutral1")
				{
					// The neutral1 fleet is placed at the current angle but at a twelfth of the
					// system width and leaves angle3 unchanged. Its position therefore depends on
					// how many ring factions appear before it in the list.
					pos3.X = (float)Math.Cos(angle3);
					pos3.Y = 0f;
					pos3.Z = (float)Math.Sin(angle3);
					pos3.Normalize();
					pos3 *= (float)(systemWidth / 12);
					this.AddRogueFleetUnits(game1.level1.players[j2], pos3, pos3, angle3);
				}
				else if (game1.level1.players[j2].factionName != "neutral")
				{
					pos3.X = (float)Math.Cos(angle3);
					pos3.Y = 0f;
					pos3.Z = (float)Math.Sin(angle3);
					pos3.Normalize();
					// Ring factions sit at a third of the system width. Start, target and facing
					// are all given the same position and angle.
					pos3 *= (float)(systemWidth / 3);
					this.AddRogueFleetUnits(game1.level1.players[j2], pos3, pos3, angle3);
					if (game1.level1.players.Count - 1 != 0)
					{
						// The angle step divides the full circle by numberOfPlayers - 1. With four
						// players and no observer at index 1 the step is 2π/3, so the ring
						// factions land at 45°, 165° and 285° in list order.
						angle3 += MathHelper.TwoPi / (float)(numberOfPlayers - 1);
					}
				}
			}
		}

		/// <summary>
		/// Escort map: one planet, seven moons and the same nebula layout as the neutral base map.
		/// The enemy and player fleets get fixed spawn points, and the camera centres on the
		/// player's start.
		/// </summary>
		public void InitCampaignSkirmishEscortTradeships1(Game1 game1, string owner)
		{
			this.distanceToSun = 1.5E+08f;
			this.Sun = new SunBillboardEffect();
			this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
			Vector3 sunDirection = new Vector3(0.8f, 0.05f, -0.5f);
			sunDirection.Normalize();
			this.Sun = new SunBillboardEffect();
			this.Sun.Initialize(game1, this.distanceToSun * sunDirection, 5E+09f * ((float)2000 / this.distanceToSun), 0);
			float bright = (float)(this.systemWidth * 2) / (this.distanceToSun * 0.1f);
			if (bright > 1f)
			{
				bright = 1f;
			}
			this.systemLight = new Vector3(0.5250f, 0.5f, 0.375f) * bright + new Vector3(0.22f, 0.21f, 0.2f);
			this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * bright + new Vector3(0.1f, 0.1f, 0.1f);
			// Each celestial body is registered in three places: game1.ActiveObjects, objectGrid
			// and celestialBodies. Each also takes its own index from FindNextNewIndex. A body
			// left out of any of these would be missing from the corresponding game-wide list,
			// spatial grid or body list.
			Planet planet = new Planet();
			planet.planetType = 0;
			planet.owner = owner;
			planet.atmosphereStrength = 0.2f;
			planet.size = 250f;
			planet.currentSystem = this;
			// The planet sits at 40% of width on X and 40% of length on Z, so non-square systems
			// move it off the diagonal.
			planet.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(this.systemWidth * 0.4f, 0f, this.systemLength * 0.4f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			planet.objectName = "planet1";
			game1.ActiveObjects.Add(planet);
			planet.currentSystem = this;
			this.objectGrid.AddID(planet);
			this.celestialBodies.Add(planet);
			// The seven moons follow one pattern. The single moon variable is reassigned for each
			// new body after the previous one has been registered, so every registration step must
			// finish before the next new Moon().
			Moon moon = new Moon();
			moon.planetType = 0;
			moon.owner = owner;
			moon.atmosphereStrength = 0.01f;
			moon.size = 15f;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-600000f, 0f, 1390000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon 1";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.planetType = 0;
			moon.owner = owner;
			moon.atmosphereStrength = 0.01f;
			moon.size = 15f;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0f, 0f, 1460000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon 2";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.planetType = 0;
			moon.owner = owner;
			moon.atmosphereStrength = 0.01f;
			moon.size = 15f;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(400000f, 0f, 1510000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon 3";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.planetType = 0;
			moon.owner = owner;
			moon.atmosphereStrength = 0.01f;
			moon.size = 10f;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-700000f, 0f, 200000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon 4";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.planetType = 0;
			moon.owner = owner;
			moon.atmosphereStrength = 0.01f;
			moon.size = 10f;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(400000f, 0f, -500000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon 5";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.planetType = 0;
			moon.owner = owner;
			moon.atmosphereStrength = 0.01f;
			moon.size = 10f;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-300000f, 0f, 570000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon 6";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.planetType = 0;
			moon.owner = owner;
			moon.atmosphereStrength = 0.01f;
			moon.size = 10f;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(600000f, 0f, 0f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon 7";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			for (int bpi = 0; bpi < 1; bpi++)
			{
				for (int bpj = 0; bpj < 2; bpj++)
				{
					Vector3 nebulaCenter = new Vector3(-250000f, -450000f, -50000f);
					Vector3 shift = new Vector3((float)(300000 * bpi - 150000), 0f, (float)(300000 * bpj - 150000));
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter + shift, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 1);
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter + shift, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
				}
			}
			for (int bpi2 = 0; bpi2 < 1; bpi2++)
			{
				for (int bpj2 = 0; bpj2 < 2; bpj2++)
				{
					Vector3 nebulaCenter2 = new Vector3(-450000f, -450000f, 750000f);
					Vector3 shift2 = new Vector3((float)(300000 * bpi2 - 150000), 0f, (float)(300000 * bpj2 - 150000));
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter2 + shift2, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 1);
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter2 + shift2, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
				}
			}
			for (int bpi3 = 0; bpi3 < 1; bpi3++)
			{
				for (int bpj3 = 0; bpj3 < 2; bpj3++)
				{
					Vector3 nebulaCenter3 = new Vector3(250000f, -450000f, 250000f);
					Vector3 shift3 = new Vector3((float)(300000 * bpi3 - 150000), 0f, (float)(300000 * bpj3 - 150000));
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter3 + shift3, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 1);
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter3 + shift3, new Vector3(0f, 0f, 0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
				}
			}
			for (int bpi4 = 0; bpi4 < 2; bpi4++)
			{
				for (int bpj4 = 0; bpj4 < 1; bpj4++)
				{
					Vector3 nebulaCenter4 = new Vector3(-50000f, -50000f, -550000f);
					Vector3 shift4 = new Vector3((float)(300000 * bpi4 - 150000), 0f, (float)(300000 * bpj4 - 150000));
					this.BackgroundPlane2.AddNebulaCluster(this.systemGame, this.systemGame.Content, this.systemGame.GraphicsDevice, nebulaCenter4 + shift4, new Vector3(0f, 0f, 0f), new Vector3(100000f, 50000f, 100000f), new Vector2(3000f, 3500f), 6, 1f, 0);
				}
			}
			// As in the other maps, every player whose faction is not exactly "neutral" starts at
			// tech level 1.
			for (int i = 0; i < game1.level1.players.Count; i++)
			{
				if (game1.level1.players[i].factionName != "neutral")
				{
					game1.level1.players[i].techLevel = 1;
				}
			}
			Random random = new Random(game1.RandomSeed());
			Vector3 pos3 = new Vector3(1.25E+06f, 0f, 0f);
			int numberOfPlayers = game1.level1.players.Count;
			for (int j = 0; j < game1.level1.players.Count; j++)
			{
				if (game1.level1.players[j].factionType == "observer" && j == 1)
				{
					numberOfPlayers--;
				}
			}
			// Spawn points are fixed per faction name, and the angle used for rotation does not
			// depend on player count here. Every non-neutral faction other than enemy1 and enemy2
			// shares the single spot (600,000, 0, -1,400,000), facing π/2.
			for (int j2 = 0; j2 < game1.level1.players.Count; j2++)
			{
				if (game1.level1.players[j2].factionName == "enemy1")
				{
					// Cos(0) is 1 and Sin(0) is 0, so enemy1 starts at (0.4 * systemWidth, 0, 0).
					// With a width of 3,000,000 that is (1,200,000, 0, 0).
					pos3.X = (float)(this.systemWidth * 0.4f) * (float)Math.Cos(0.0);
					pos3.Y = 0f;
					pos3.Z = (float)(this.systemWidth * 0.4f) * (float)Math.Sin(0.0);
					this.AddRogueFleetUnits(game1.level1.players[j2], pos3, pos3, 0f);
				}
				else if (game1.level1.players[j2].factionName == "enemy2")
				{
					pos3.X = 1200000f;
					pos3.Y = 0f;
					pos3.Z = -1400000f;
					this.AddRogueFleetUnits(game1.level1.players[j2], pos3, pos3, 0f);
				}
				else if (game1.level1.players[j2].factionName != "neutral")
				{
					pos3.X = 600000f;
					pos3.Y = 0f;
					pos3.Z = -1400000f;
					this.AddRogueFleetUnits(game1.level1.players[j2], pos3, pos3, MathHelper.PiOver2);
					// Only the faction named "player" moves the camera's look-at point to its
					// spawn, so other non-neutral factions at the same spot leave the camera where
					// it was.
					if (game1.level1.players[j2].factionName == "player")
					{
						this.systemGame.lookAtPoint = pos3;
					}
				}
			}
		}

		/// <summary>
		/// Map around a large central planet. Fog of war is turned off, four moons and three
		/// overlapping asteroid belts are added, and the enemy fleets and the player start at fixed
		/// or width-scaled points.
		/// </summary>
		public void InitCampaignSkirmishDestroySuperLaser1(Game1 game1, string owner)
		{
			// Setting this before any objects are created means the whole map is visible from the
			// start.
			game1.fogOfWarOn = false;
			this.distanceToSun = 1.5E+08f;
			this.Sun = new SunBillboardEffect();
			this.Sun.Initialize(game1, this.distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5E+09f / this.distanceToSun, 0);
			Vector3 sunDirection = new Vector3(0.8f, 0.05f, -0.5f);
			sunDirection.Normalize();
			this.Sun = new SunBillboardEffect();
			this.Sun.Initialize(game1, this.distanceToSun * sunDirection, 5E+09f * ((float)2000 / this.distanceToSun), 0);
			float bright = (float)(this.systemWidth * 2) / (this.distanceToSun * 0.1f);
			if (bright > 1f)
			{
				bright = 1f;
			}
			this.systemLight = new Vector3(0.5250f, 0.5f, 0.375f) * bright + new Vector3(0.22f, 0.21f, 0.2f);
			this.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * bright + new Vector3(0.1f, 0.1f, 0.1f);
			Planet planet = new Planet();
			// This planet is type 2, size 700 and full atmosphere strength, and it sits at the
			// origin. The asteroid belts below share that same origin centre.
			planet.planetType = 2;
			planet.owner = owner;
			planet.atmosphereStrength = 1f;
			planet.size = 700f;
			planet.currentSystem = this;
			planet.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0f, 0f, 0f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			planet.objectName = "planet1";
			game1.ActiveObjects.Add(planet);
			planet.currentSystem = this;
			this.objectGrid.AddID(planet);
			this.celestialBodies.Add(planet);
			// Unlike the escort map, these moons get currentSystem before Initialize as well as
			// after it, and they keep the default planetType. Sizes fall from 100 to 30, and the
			// moons lie roughly 1.9 to 2.6 million units from the origin.
			Moon moon = new Moon();
			moon.owner = owner;
			moon.atmosphereStrength = 0.5f;
			moon.size = 100f;
			moon.currentSystem = this;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0f, 0f, -1900000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon1";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.owner = owner;
			moon.atmosphereStrength = 0f;
			moon.size = 60f;
			moon.currentSystem = this;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1900000f, 0f, -1800000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon2";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.owner = owner;
			moon.atmosphereStrength = 0f;
			moon.size = 40f;
			moon.currentSystem = this;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-1600000f, 0f, 1550000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon3";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			moon = new Moon();
			moon.owner = owner;
			moon.atmosphereStrength = 0f;
			moon.size = 30f;
			moon.currentSystem = this;
			moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-800000f, 0f, 1700000f), new Vector3(0f, 1.57075f, 0f), game1.FindNextNewIndex());
			moon.objectName = "moon4";
			game1.ActiveObjects.Add(moon);
			moon.currentSystem = this;
			this.objectGrid.AddID(moon);
			this.celestialBodies.Add(moon);
			// All three belts use radius 1,440,000 around the origin, so they overlap rather than
			// forming separate rings. They differ in the second, third and fifth arguments, with
			// the count-like second value falling from 500,000 to 150,000.
			this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1440000f, 500000, 0.1f, new Vector3(0f, 0f, 0f), 1f, this);
			this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1440000f, 250000, 0.025f, new Vector3(0f, 0f, 0f), 5f, this);
			this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1440000f, 150000, 0.01f, new Vector3(0f, 0f, 0f), 10f, this);
			// The asteroid map is added after the belts, with the same arguments as in the neutral
			// base map.
			this.systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.05f, 10000f, 2f, this);
			for (int i = 0; i < game1.level1.players.Count; i++)
			{
				if (game1.level1.players[i].factionName != "neutral")
				{
					game1.level1.players[i].techLevel = 1;
				}
			}
			Random random = new Random(game1.RandomSeed());
			Vector3 pos3 = new Vector3(1.25E+06f, 0f, 0f);
			int numberOfPlayers = game1.level1.players.Count;
			for (int j = 0; j < game1.level1.players.Count; j++)
			{
				if (game1.level1.players[j].factionType == "observer" && j == 1)
				{
					numberOfPlayers--;
				}
			}
			for (int j2 = 0; j2 < game1.level1.players.Count; j2++)
			{
				if (game1.level1.players[j2].factionName == "enemy1")
				{
					// At π/2 the cosine is effectively zero in float, so enemy1 spawns at about
					// (0, 0, 1,600,000), a fixed distance that does not depend on system width.
					pos3.X = 1600000f * (float)Math.Cos(1.5707963267948966);
					pos3.Y = 0f;
					pos3.Z = 1600000f * (float)Math.Sin(1.5707963267948966);
					this.AddRogueFleetUnits(game1.level1.players[j2], pos3, pos3, 0f);
				}
				else if (game1.level1.players[j2].factionName == "enemy2")
				{
					// At 3π/4, enemy2 sits at 60% of width in the (-X, +Z) quadrant. With a width
					// of 3,000,000 that is about (-1,272,792, 0, 1,272,792).
					pos3.X = (float)(this.systemWidth * 0.6f) * (float)Math.Cos(2.356194490192345);
					pos3.Y = 0f;
					pos3.Z = (float)(this.systemWidth * 0.6f) * (float)Math.Sin(2.356194490192345);
					this.AddRogueFleetUnits(game1.level1.players[j2], pos3, pos3, 0f);
				}
				else if (game1.level1.players[j2].factionName != "neutral")
				{
					pos3.X = (float)(this.systemWidth * 0.4f) * (float)Math.Cos(-1.5707963267948966);
					pos3.Y = 0f;
					pos3.Z = (float)(this.systemWidth * 0.4f) * (float)Math.Sin(-1.5707963267948966);
					// These fixed coordinates replace the ring position computed just above. The
					// player-side fleet therefore starts at (-2,000,000, 0, -2,000,000) for any
					// system width, and that point is also where the camera looks for the "player"
					// faction.
					pos3.X = -2000000f;
					pos3.Z = -2000000f;
					this.AddRogueFleetUnits(game1.level1.players[j2], pos3, pos3, MathHelper.PiOver2);
					if (game1.level1.players[j2].factionName == "player")
					{
						this.systemGame.lookAtPoint = pos3;
					}
				}
			}
		}
	}
}
