/*
 * Populates a solar system with a fixed scene: a neutral sun and its billboard, four asteroid
 * belts, two planets, background nebula clusters, a camera framing and a permanent wormhole. It
 * then spawns starting forces for each faction that is neither neutral nor an observer. Factions
 * are spread around a circle, and the first such faction in the player list gets combat fleets
 * while every later one gets a trade fleet with escorts. All spawned objects are registered in
 * game1.ActiveObjects and in an object grid. Game1.Star1 is initialised last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Steamworks;
using System;

namespace EmpyreanFrontier
{
  public partial class SolarSystem
  {
    public void InitTutorialMenuSystem(Game1 game1, String owner)
    {
			isSolarSystem = true;
			// random1 takes one seed from game1.RandomSeed() before random2 takes its own, so a
			// seed source that advances per call gives the two generators different seeds.
			Random random1 = new Random(game1.RandomSeed());
			SunModel sunOne = new SunModel();
			sunOne.owner = "neutral";
			sunOne.planetType = 0;
			sunOne.size = 150;
			// The sun model and the billboard below use the same position, so move both together.
			sunOne.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1200000f, -5000f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), game1.FindNextNewIndex());
			Sun = new SunBillboardEffect();
			// The billboard size is derived from the model: size 150 times its displayScale times
			// 34, so with a displayScale of 1 it is 5100.
			Sun.Initialize(game1, new Vector3(1200000f, -5000f, 0.0f), sunOne.size * sunOne.displayScale * 34f, 0);
			sunOne.currentSystem = this;
			sunOne.hasSubSystem = false;
			// The sun is added to three collections: active objects, this system's spatial grid
			// and celestialBodies.
			game1.ActiveObjects.Add(sunOne);
			objectGrid.AddID(sunOne);
			celestialBodies.Add(sunOne);
			// The first three belts share the first argument and the centre (1200000, 0, 600000),
			// and the fourth belt is centred on the origin.
			systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1500000f, 250000, 0.075f, new Vector3(1200000f, 0.0f, 600000.0f), 1f, this);
			systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1500000f, 150000, 0.025f, new Vector3(1200000f, 0.0f, 600000.0f), 3f, this);
			systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1500000f, 50000, 0.005f, new Vector3(1200000f, 0.0f, 600000.0f), 4f, this);
			systemGame.level1.asteroidGenerator.CreateAsteroidBelt(2300000f, 100000, 0.05f, new Vector3(0.0f, 0.0f, 0.0f), 1f, this);
			int activeFactionCount = 0;
			String playerName = "player";
			// The first player that is neither neutral nor an observer gives playerName, which is
			// both the owner of the two planets and the faction that gets the combat fleets
			// further down. If there is no such player, playerName stays "player".
			for (int index1 = 0; index1 < game1.level1.players.Count; ++index1)
			{
				if (game1.level1.players[index1].factionName != "neutral" && game1.level1.players[index1].factionType != "observer")
				{
					if (activeFactionCount == 0)
					{
						playerName = game1.level1.players[index1].factionName;
					}
					++activeFactionCount;
				}
			}
			CreatePlanet(game1, 1, new Vector3(420000f, 0.0f, 440000f), 30f, playerName);
			CreatePlanet(game1, 2, new Vector3(450000f, 0.0f, -200000f), 55f, playerName);
			for (int index1 = 0; index1 < 2; ++index1)
			{
				for (int index2 = 0; index2 < 2; ++index2)
				{
					Vector3 clusterCentre = new Vector3(150000f, -50000f, -350000f);
					// Each loop index maps to an offset of -150000 or +150000. A 2x2 loop
					// therefore places four clusters on the corners of a 300,000 square around
					// clusterCentre.
					Vector3 clusterOffset = new Vector3(300000 * index1 - 150000f, 0.0f, 300000 * index2 - 150000f);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, clusterCentre + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(200000f, 100000f, 200000f), new Vector2(3000f, 3500f), 12, 1f, 1);
				}
			}
			// index1 runs once (value 0), so the X offset is always -150000 and only Z varies.
			// This gives two sites, (-700000, -450000, -200000) and (-700000, -450000, 100000),
			// and each site gets two clusters that differ only in the last argument.
			for (int index1 = 0; index1 < 1; ++index1)
			{
				for (int index2 = 0; index2 < 2; ++index2)
				{
					Vector3 clusterCentre = new Vector3(-550000f, -450000f, -50000f);
					Vector3 clusterOffset = new Vector3(300000 * index1 - 150000f, 0.0f, 300000 * index2 - 150000f);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, clusterCentre + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 1);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, clusterCentre + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
				}
			}
			for (int index1 = 0; index1 < 1; ++index1)
			{
				for (int index2 = 0; index2 < 2; ++index2)
				{
					// Same pattern as the block above: the sites are (-800000, -450000, 600000)
					// and (-800000, -450000, 900000).
					Vector3 clusterCentre = new Vector3(-650000f, -450000f, 750000f);
					Vector3 clusterOffset = new Vector3(300000 * index1 - 150000f, 0.0f, 300000 * index2 - 150000f);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, clusterCentre + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 1);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, clusterCentre + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(600000f, 100000f, 600000f), new Vector2(7000f, 7500f), 6, 1f, 0);
				}
			}
			// Here index2 runs once, so only X varies, giving (-200000, -50000, -700000) and
			// (100000, -50000, -700000).
			for (int index1 = 0; index1 < 2; ++index1)
			{
				for (int index2 = 0; index2 < 1; ++index2)
				{
					Vector3 clusterCentre = new Vector3(-50000f, -50000f, -550000f);
					Vector3 clusterOffset = new Vector3(300000 * index1 - 150000f, 0.0f, 300000 * index2 - 150000f);
					BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, clusterCentre + clusterOffset, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(100000f, 50000f, 100000f), new Vector2(3000f, 3500f), 6, 1f, 0);
				}
			}
			game1.lookAtPoint = new Vector3(50000f, 0.0f, -150000f);
			// The zoom is multiplied, not assigned, so each call compounds the existing zoom, for
			// example 3.25 squared on a second run.
			game1.cameraZoom *= 3.25f;
			
			WormholeEntrance wormholeEntrance = new WormholeEntrance();
			// The owner is the literal "player", not playerName, so it differs from the faction
			// that owns the planets whenever the first active faction has another name.
			wormholeEntrance.owner = "player";
			// The Y rotation of 1.57075 radians is just under a quarter turn, and the same value
			// is used for every ship spawned below.
			wormholeEntrance.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-265000f, 0f, -405000f), new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
			wormholeEntrance.currentSystem = this;
			wormholeEntrance.wormholePermanent = true;
			game1.ActiveObjects.Add(wormholeEntrance);
			objectGrid.AddID(wormholeEntrance);
			
			// Every spawn offset below comes from random2 in a fixed order. The same seed
			// reproduces the same layout, and adding or reordering a Next call shifts every later
			// position. Next's upper bound is exclusive, so the range -100000 to 100000 yields
			// -100000 to 99999.
			Random random2 = new Random(game1.RandomSeed());
			Vector3 start = new Vector3(1050000f, 0f, 0f);
			float endPointAngle = 0f;
			// factionCount is the full player count, reduced by one only when the player at index
			// 1 is an observer. Neutral players stay counted, and this value sets the angular
			// spacing below.
			int factionCount = game1.level1.players.Count;
			for (int index2 = 0; index2 < game1.level1.players.Count; ++index2)
			{
				if (game1.level1.players[index2].factionType == "observer" && index2 == 1)
				{
					--factionCount;
				}
			}
			for (int index2 = 0; index2 < game1.level1.players.Count; ++index2)
			{
				if (game1.level1.players[index2].factionName != "neutral" && game1.level1.players[index2].factionType != "observer")
				{
					// Each active faction is placed on a circle of radius 1,050,000 in the XZ
					// plane at the current endPointAngle. An angle of 0 gives (1050000, 0, 0).
					start.X = 1050000f * (float)Math.Cos(endPointAngle);
					start.Y = 0.0f;
					start.Z = 1050000f * (float)Math.Sin(endPointAngle);
					if (game1.level1.players[index2].factionName == playerName)
					{
						// The first active faction gets four fleets, each within 100,000 of its
						// circle point. Each fleet holds ten fighter groups and five Frigate4
						// groups.
						for (int index1 = 0; index1 < 4; ++index1)
						{
							Vector3 position = start + new Vector3(random2.Next(-100000, 100000), 0f, random2.Next(-100000, 100000));
							Fleet fleet = new Fleet();
							fleet.owner = game1.level1.players[index2].factionName;
							fleet.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
							fleet.currentSystem = this;
							game1.ActiveObjects.Add(fleet);
							objectGrid.AddID(fleet);
							// This branch only runs when the faction name equals playerName, so
							// the second test is always true here. Fleets 0 and 1 each get one
							// MCS, and fleets 2 and 3 get none.
							if (index1 == 0 || index1 == 1 && game1.level1.players[index2].factionName == playerName)
							{
								for (int index3 = 0; index3 < 1; ++index3)
								{
									Vector3 mcsPosition = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
									MCS mC1 = new MCS();
									mC1.owner = game1.level1.players[index2].factionName;
									mC1.Initialize(game1, game1.Content, game1.GraphicsDevice, mcsPosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
									mC1.parentFleet = fleet;
									game1.ActiveObjects.Add(mC1);
									// Fleet contents are placed in the system returned by
									// FindSolarSystemWithIndex(0), not in this system, while the
									// fleet itself uses this system. A fleet and its contents
									// therefore share a grid only when this is that system.
									mC1.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
									game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(mC1);
									// The parent fleet records each child's id, and the child
									// points back through parentFleet, so both sides of the link
									// are set together.
									fleet.containedObjectIDs.Add(mC1.id);
								}
							}
							for (int index3 = 0; index3 < 0; ++index3)
							{
								Vector3 f3Position = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
								Frigate3Group f3Group = new Frigate3Group();
								f3Group.owner = game1.level1.players[index2].factionName;
								f3Group.Initialize(game1, game1.Content, game1.GraphicsDevice, f3Position, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
								f3Group.parentFleet = fleet;
								game1.ActiveObjects.Add(f3Group);
								f3Group.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
								game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f3Group);
								fleet.containedObjectIDs.Add(f3Group.id);
							}
							for (int index3 = 0; index3 < 10; ++index3)
							{
								Vector3 position2 = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
								FighterGroup fighterGroup = new FighterGroup();
								fighterGroup.owner = game1.level1.players[index2].factionName;
								fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
								fighterGroup.parentFleet = fleet;
								game1.ActiveObjects.Add(fighterGroup);
								fighterGroup.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
								game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(fighterGroup);
								fleet.containedObjectIDs.Add(fighterGroup.id);
							}
							for (int index3 = 0; index3 < 5; ++index3)
							{
								Vector3 f4Position = position + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
								Frigate4Group f4Group = new Frigate4Group();
								f4Group.owner = game1.level1.players[index2].factionName;
								f4Group.Initialize(game1, game1.Content, game1.GraphicsDevice, f4Position, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
								f4Group.parentFleet = fleet;
								game1.ActiveObjects.Add(f4Group);
								f4Group.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
								game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f4Group);
								fleet.containedObjectIDs.Add(f4Group.id);
							}
						}
					}
					else
					{
						// Every later active faction gets one trade fleet carrying three
						// "tradeShip" entries, plus two escort fleets, all scattered within 30,000
						// of its circle point.
						for (int index1 = 0; index1 < 1; ++index1)
						{
							Vector3 position = start + new Vector3(random2.Next(-30000, 30000), 0f, random2.Next(-30000, 30000));
							TradeFleet tradeFleet = new TradeFleet();
							tradeFleet.owner = game1.level1.players[index2].factionName;
							tradeFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
							tradeFleet.currentSystem = this;
							tradeFleet.tradeFleetUnits.Add("tradeShip");
							tradeFleet.tradeFleetUnits.Add("tradeShip");
							tradeFleet.tradeFleetUnits.Add("tradeShip");
							game1.ActiveObjects.Add(tradeFleet);
							objectGrid.AddID(tradeFleet);
						}
						for (int index1 = 0; index1 < 2; ++index1)
						{
							Vector3 escortPosition = start + new Vector3(random2.Next(-30000, 30000), 0f, random2.Next(-30000, 30000));
							Fleet p1Fleet = new Fleet();
							p1Fleet.owner = game1.level1.players[index2].factionName;
							p1Fleet.Initialize(game1, game1.Content, game1.GraphicsDevice, escortPosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
							p1Fleet.currentSystem = this;
							game1.ActiveObjects.Add(p1Fleet);
							objectGrid.AddID(p1Fleet);
							// Both sides of this test reduce to index1 == 1, so only the second
							// escort fleet gets an MCS.
							if (index1 == 1 || index1 == 1 && game1.level1.players[index2].factionName == playerName)
							{
								for (int index3 = 0; index3 < 1; ++index3)
								{
									Vector3 mcsPosition = escortPosition + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
									MCS mC1 = new MCS();
									mC1.owner = game1.level1.players[index2].factionName;
									mC1.Initialize(game1, game1.Content, game1.GraphicsDevice, mcsPosition, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
									mC1.parentFleet = p1Fleet;
									game1.ActiveObjects.Add(mC1);
									mC1.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
									game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(mC1);
									p1Fleet.containedObjectIDs.Add(mC1.id);
								}
							}
							for (int index3 = 0; index3 < 0; ++index3)
							{
								Vector3 f3Position = escortPosition + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
								Frigate3Group f3Group = new Frigate3Group();
								f3Group.owner = game1.level1.players[index2].factionName;
								f3Group.Initialize(game1, game1.Content, game1.GraphicsDevice, f3Position, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
								f3Group.parentFleet = p1Fleet;
								game1.ActiveObjects.Add(f3Group);
								f3Group.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
								game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f3Group);
								p1Fleet.containedObjectIDs.Add(f3Group.id);
							}
							// Each escort fleet holds eight heavy fighter groups and five
							// Frigate1GroupU groups, each within 10,000 of the escort position.
							for (int index3 = 0; index3 < 8; ++index3)
							{
								Vector3 position = escortPosition + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
								UHeavyFighterGroup haev = new UHeavyFighterGroup();
								haev.owner = game1.level1.players[index2].factionName;
								haev.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
								haev.parentFleet = p1Fleet;
								game1.ActiveObjects.Add(haev);
								haev.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
								game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(haev);
								p1Fleet.containedObjectIDs.Add(haev.id);
							}
							for (int index3 = 0; index3 < 5; ++index3)
							{
								Vector3 position = escortPosition + new Vector3(random2.Next(-10000, 10000), 0f, random2.Next(-10000, 10000));
								Frigate1GroupU f1Group = new Frigate1GroupU();
								f1Group.owner = game1.level1.players[index2].factionName;
								f1Group.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0.0f, 1.57075f, 0.0f), game1.FindNextNewIndex());
								f1Group.parentFleet = p1Fleet;
								game1.ActiveObjects.Add(f1Group);
								f1Group.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
								game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(f1Group);
								p1Fleet.containedObjectIDs.Add(f1Group.id);
							}
						}
					}
					// The step divides a full turn by factionCount - 1. For example, with
					// factionCount 3 the step is pi, so two active factions sit on opposite sides
					// at (1050000, 0, 0) and (-1050000, 0, about 0). The angle advances only after
					// an active faction is placed.
					if (game1.level1.players.Count - 1 != 0)
						endPointAngle += MathHelper.TwoPi / (factionCount - 1);
				}

				// This moves start for every player, including skipped ones. For an active
				// faction, start is overwritten from the angle before it is used.
				start += new Vector3(100000f, 0f, 0f);
			}
			// The star is initialised only after every object above has been created and
			// registered.
			game1.Star1.Initialize(game1.Content, game1.GraphicsDevice, new Vector3(0.0f, -1000f, 0f), 750000f, 0);
		}
  }
}
