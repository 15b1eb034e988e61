/*
 * Sets up a reactor building that generates 10 power and needs none, loads its body and glass
 * models, and puts its rally point and destination 50,000 units along negative Z from the spawn
 * point. After base.Initialize runs, it attaches 21 ReactorParticles emitters to Weapons, grouped
 * as 1, 2, 4, 6 and 8 with staggered starting angles. It then lays out six BuildingNode objects
 * evenly on a circle of buildingRadius around the reactor's position. Update and Draw defer to
 * MainBuildingModule.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;



namespace EmpyreanFrontier
{
	public class ModuleReactor : MainBuildingModule
	{
		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
		{
			valueCredits = 5000f;
			valueMetal = 10000f;
			powerGenerated = 10;
			powerNeeded = 0;
			currentPowerGenerated = 10;
			currentPowerNeeded = 0;

			isBuilding = true;
			isSelectable = true;
			hasRangeCircle = false;
			canBuild = true;
			objectModel = content.Load<Model>("M\\B\\E\\EReactor");
			glassModel = content.Load<Model>("M\\B\\E\\EReactorGlass");
			
			maxHealth = 50000f;
			currentHealth = maxHealth;
			speed = 1;
			size = 6;
			size = 10;
			modelRadius = 8000f;
			
			selectionSize = 0.15f;
			healthBarSize = 1.5f;

			// Set rallypoint
			rallyPoint = initPosition + new Vector3(0, 0, -50000f);
			
			typeOfObject = "reactor";

			destination = rallyPoint;
			

			// Emitters and nodes are built only after this call. Each emitter copies the reactor's
			// owner as it stands here, and the node ring is centred on position as read here.
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


			// The single emitter keeps its default angle and turning speed, and ownerObject gives
			// it a back-reference to this reactor.
			ReactorParticles newReactorParticles = new ReactorParticles();
			newReactorParticles.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
			newReactorParticles.position = initPosition;
			newReactorParticles.relativePosition = new Vector3(0, 0, 0);
			newReactorParticles.weaponDirection = new Vector3(0, 0, -1);
			newReactorParticles.owner = owner;
			newReactorParticles.ownerObject = this;
			Weapons.Add(newReactorParticles);
			
			
			// Each emitter in this group starts its Y angle π/6 (30°) further round and adds 1.5
			// to its turning speed. In this two-emitter group they start at 0° and 30°.
			for (int teleEffectCounter = 0; teleEffectCounter < 2; teleEffectCounter++)
			{
				newReactorParticles = new ReactorParticles();
				newReactorParticles.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
				newReactorParticles.position = initPosition;
				newReactorParticles.relativePosition = new Vector3(0, 0, 0);
				newReactorParticles.weaponDirection = new Vector3(0, 0, -1);
				newReactorParticles.owner = owner;
				newReactorParticles.ownerObject = this;
				
				newReactorParticles.weapondDirectionRadians.Y += (float)(MathHelper.Pi / 6f) * (float)teleEffectCounter;
				newReactorParticles.weaponTurningSpeed += 1.5f;
				
				Weapons.Add(newReactorParticles);
			}
			
			
			for (int teleEffectCounter = 0; teleEffectCounter < 4; teleEffectCounter++)
			{
				newReactorParticles = new ReactorParticles();
				newReactorParticles.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
				newReactorParticles.position = initPosition;
				newReactorParticles.relativePosition = new Vector3(0, 0, 0);
				newReactorParticles.weaponDirection = new Vector3(0, 0, -1);
				newReactorParticles.owner = owner;
				newReactorParticles.ownerObject = this;
				
				newReactorParticles.weapondDirectionRadians.Y += (float)(MathHelper.Pi / 6f) * (float)teleEffectCounter;
				newReactorParticles.weaponTurningSpeed += 1.5f;
				
				Weapons.Add(newReactorParticles);
			}
			
			
			// Six emitters at 30° steps span 0° to 150°, all with turning speed raised by 1.5.
			for (int teleEffectCounter = 0; teleEffectCounter < 6; teleEffectCounter++)
			{
				newReactorParticles = new ReactorParticles();
				newReactorParticles.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
				newReactorParticles.position = initPosition;
				newReactorParticles.relativePosition = new Vector3(0, 0, 0);
				newReactorParticles.weaponDirection = new Vector3(0, 0, -1);
				newReactorParticles.owner = owner;
				newReactorParticles.ownerObject = this;
				
				newReactorParticles.weapondDirectionRadians.Y += (float)(MathHelper.Pi / 6f) * (float)teleEffectCounter;
				newReactorParticles.weaponTurningSpeed += 1.5f;
				
				Weapons.Add(newReactorParticles);
			}
			
			
			// The eight emitters step by π/4 (45°), so angles 0° to 315° cover the whole circle,
			// and their turning speed is left unchanged.
			for (int teleEffectCounter = 0; teleEffectCounter < 8; teleEffectCounter++)
			{
				newReactorParticles = new ReactorParticles();
				newReactorParticles.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
				newReactorParticles.position = initPosition;
				newReactorParticles.relativePosition = new Vector3(0, 0, 0);
				newReactorParticles.weaponDirection = new Vector3(0, 0, -1);
				newReactorParticles.owner = owner;
				newReactorParticles.ownerObject = this;
				
				newReactorParticles.weapondDirectionRadians.Y += (float)(MathHelper.Pi / 4f) * (float)teleEffectCounter;
				Weapons.Add(newReactorParticles);
			}

			// Building Nodes!
			int maxNodes = 6;
			float tempRadians = 0f;

			// Nodes are spaced 2π/6, or 60°, apart in the XZ plane at height 0 relative to
			// position. For nodeCounter 1 the angle is π/3, giving X = 0.5·buildingRadius and Z ≈
			// 0.866·buildingRadius, and the node's Y rotation is that same angle.
			for (int nodeCounter = 0; nodeCounter < maxNodes; nodeCounter++)
			{
				BuildingNode tempNode = new BuildingNode();

				tempRadians = (float)((Math.PI * 2) / (float)maxNodes * (float)nodeCounter);
				Vector3 newPos = new Vector3(0, 0, 0);
				float newRadius = buildingRadius;
				Random newRand = new Random(game.RandomSeed());

				newPos.X = (float)(newRadius * Math.Cos(tempRadians));
				newPos.Y = 0f;
				newPos.Z = (float)(newRadius * Math.Sin(tempRadians));

				newPos = newPos + position;


				tempNode.Initialize(game, content, graphicsDevice, newPos, new Vector3(0, tempRadians, 0));
				// nodeOwner links each node back to this reactor before it joins buildingNodes.
				tempNode.nodeOwner = this;
				buildingNodes.Add(tempNode);
			}
		}



		public override void Update(AdjustedGameTime gameTime)
		{
			base.Update(gameTime);
		}


		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
			base.Draw(gameTime, graphicsDevice, View, Projection);
		}

	}
}
