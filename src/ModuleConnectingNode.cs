/*
 * Sets up a building module that draws nothing itself, uses no power and cannot be selected, then
 * rings itself with six BuildingNode objects it owns. Each update checks whether the module
 * recorded as supporting it still exists and zeroes its own health if not, before the base update
 * runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
	public class ModuleConnectingNode : BuildingModule
	{
		public override void Initialize(Game1 game1, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
		{
			isPartial = true;
			powerGenerated = 0;
			powerNeeded = 0;
			currentPowerGenerated = 0;
			currentPowerNeeded = 0;
			isBuilding = true;
			isSelectable = false;
			canBuild = true;

			objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
			maxHealth = 20000;
			currentHealth = 20000;
			speed = 1;
			size = 10;
			modelRadius = 8000;
			selectionSize = 0.15f;
			healthBarSize = 1.5f;
			rallyPoint = initPosition + new Vector3(0, 0, -50000);
			typeOfObject = "connectingNode";
			destination = rallyPoint;
			
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

			// The ring is laid out after base.Initialize, so buildingRadius, position and
			// directionRadians hold the values the base leaves; nodes sit 2π/6 apart, shifted by
			// minus directionRadians.Y, so with radius 10000 and zero yaw node 1 lands near (5000,
			// 0, 8660) from the center.
			float tempAngle = 0;
			int numNodes = 6;
			for (int i = 0; i < numNodes; i++)
			{
				BuildingNode tempNode = new BuildingNode();
				tempAngle = (float)((Math.PI * 2 / numNodes) * i) - directionRadians.Y;
				Vector3 positionM = new Vector3(0, 0, 0);
				float tempBuildingRadius = buildingRadius;
				Random rand = new Random(game.RandomSeed());
				positionM.X = (float)((tempBuildingRadius) * Math.Cos(tempAngle));
				positionM.Y = 0;
				positionM.Z = (float)((tempBuildingRadius) * Math.Sin(tempAngle));
				positionM = positionM + position;

				tempNode.Initialize(game, content, graphicsDevice, positionM, new Vector3(0, tempAngle, 0));
				tempNode.nodeOwner = this;
				buildingNodes.Add(tempNode);
			}
		}

		public override void Update(AdjustedGameTime gameTime)
		{
			if (supportingModuleID != -1)
			{
				int supportingMIndex = game.FindObjectWithIndex(supportingModuleID);
				// A lookup result of -1 means the supporting module is gone, so health drops to 0
				// before the base update runs.
				if (supportingMIndex == -1)
				{
					currentHealth = 0;
				}
			}

			base.Update(gameTime);
		}

		public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
		}

		public override void DrawShields(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
		}

		/// <summary>
		/// Draw, DrawGlass and DrawShields are all empty and skip the base calls, so these methods
		/// render nothing for this module.
		/// </summary>
		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
		}
	}
}
