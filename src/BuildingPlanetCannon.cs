/*
 * Sets up a colony building that generates power and carries one long-range planet-cannon weapon.
 * Initialize fills in cost, power, health, models and range, creates the weapon at an offset
 * scaled by size, and then calls the base Initialize. Update and Draw pass straight through to
 * BuildingModule.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
	public class BuildingPlanetCannon : BuildingModule
	{
		public float currentMiningTime;

		public float miningInterval = 15;

		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
			Vector3 initPosition, Vector3 initRotation, int objectID)
		{

			// Credit and metal values are equal here, at 17500 each.
			valueCredits = 17500;
			valueMetal = 17500;

			// The building produces 10 power and needs none, and the current figures start at
			// those same amounts.
			powerGenerated = 10;
			powerNeeded = 0;

			currentPowerGenerated = 10;
			currentPowerNeeded = 0;

			isColony = true;
			isBuilding = true;
			isSelectable = true;
			canBuild = true;

			objectModel = content.Load<Model>("M\\C\\empirePlanetCannonColony");
			glassModel = content.Load<Model>("M\\C\\empirePlanetCannonColonyGlass");

			maxHealth = 75000;
			currentHealth = 75000;

			speed = 1;

			size = 2.5f;

			// This works out to a model radius of 8000.
			modelRadius = 16000 * 0.5f;
			selectionSize = 0.5f;
			healthBarSize = 1.5f;

			// The rally point is 2500 * size = 6250 units along -Z from the spawn point, and
			// destination is then set to it.
			rallyPoint = initPosition + new Vector3(0, 0, -2500) * size;

			typeOfObject = "planetCannon";

			// A range of 350000 is far beyond the fighter's 55000 elsewhere in this document.
			maxRange = 350000;

			destination = rallyPoint;

			// The weapon starts at the spawn position, is offset by the same (0, 0, -2500) * size
			// vector as the rally point, and aims along -X.
			WeaponPlanetCannon laserBeam30 = new WeaponPlanetCannon();
			laserBeam30.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
			laserBeam30.position = initPosition;
			laserBeam30.relativePosition = new Vector3(0, 0, -2500) * size;
			laserBeam30.weaponDirection = new Vector3(-1, 0, 0);

			// The weapon copies this building's owner value as it is at this moment and keeps a
			// reference back to this building.
			laserBeam30.owner = owner;
			laserBeam30.ownerObject = this;
			Weapons.Add(laserBeam30);

			// Base setup runs only after the stats, models and weapon above have been assigned.
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

			
			var numberOfNodes = 0;

			float radiansBetweenArms = 0;

			for (float I = 0; I < numberOfNodes; I++)
			{
				var buildingNode = new BuildingNode();
				radiansBetweenArms = (float)((Math.PI * 2) / numberOfNodes * I);
				var randomEngineDisplacement = new Vector3(0, 0, 0);

				float R = buildingRadius;

				Random random = new Random(game.RandomSeed());

				randomEngineDisplacement.X = (float)(R * Math.Cos(radiansBetweenArms));
				randomEngineDisplacement.Y = 0;
				randomEngineDisplacement.Z = (float)(R * Math.Sin(radiansBetweenArms));

				randomEngineDisplacement = randomEngineDisplacement + position;

				buildingNode.Initialize(game, content, graphicsDevice, randomEngineDisplacement,
					new Vector3(0, radiansBetweenArms, 0));
				buildingNode.nodeOwner = this;
				buildingNodes.Add(buildingNode);
			}

			// isNonCombat is set last, after the base Initialize call has returned.
			isNonCombat = false;
		}

		public override void Update(AdjustedGameTime gameTime)
		{
			base.Update(gameTime);
		}

		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View,
			Matrix Projection)
		{
			base.Draw(gameTime, graphicsDevice, View, Projection);
		}
	}
}
