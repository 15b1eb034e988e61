/*
 * Sets up a selectable building module that needs 10 power, placing six owned BuildingNode objects
 * evenly on a circle of buildingRadius around its position after base initialization. While either
 * mouse button is held, every update refreshes the nodes through UpdateNodes before the base
 * update runs.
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
	public class ModuleShieldGenerator : MainBuildingModule
	{
		public override void Initialize(Game1 game1, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
		{
			powerGenerated = 0;
			powerNeeded = 10;
			currentPowerGenerated = 0;
			currentPowerNeeded = 10;
			isBuilding = true;
			isSelectable = true;
			canBuild = true;

			objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
			maxHealth = 10000;
			currentHealth = 10000;
			speed = 1;
			size = 9;
			modelRadius = 8000;
			selectionSize = 0.3f;
			healthBarSize = 1.5f;
			rallyPoint = initPosition + new Vector3(0, 0, -50000);
			typeOfObject = "shieldGenerator";
			destination = rallyPoint;
			
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

			float tempAngle = 0;
			int numNodes = 6;
			for (int i = 0; i < numNodes; i++)
			{
				BuildingNode tempNode = new BuildingNode();
				// Angles step by 2π/6 from zero and do not depend on the module's rotation; with
				// radius 10000, node 3 lands at angle π, about (-10000, 0, 0) from the center.
				tempAngle = (float)((Math.PI * 2 / numNodes) * i);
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
			MouseState mouseState = Mouse.GetState();
			// The mouse is polled every frame, so UpdateNodes runs on each frame a button stays
			// down, not once per click.
			if (mouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
			{
				UpdateNodes();
			}

			base.Update(gameTime);
		}

		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{


			base.Draw(gameTime, graphicsDevice, View, Projection);
		}
	}
}
