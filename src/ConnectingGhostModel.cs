/*
 * Loads a reactor model and renders it as a translucent, tinted ghost of a unit rather than a
 * normal shaded model. Initialize sets fixed stats and marks the object fully built. Each Draw
 * pins the weapons to the ghost's position, sets a blend and depth state, and configures every
 * mesh effect's lighting and transform. It projects the model origin to the screen to decide
 * visibility and whether a mesh is drawn. The public fields hold the ghost's offset, its highlight
 * and role flags, its paired object, an angle, a distance and a sort key.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace EmpyreanFrontier
{
	public class ConnectingGhostModel : Unit
	{
		public Vector3 ghostOffset = new Vector3 (0, 0, 0);
		public bool isBlueHighlight;
		/// <summary>
		/// Checked after the disabled case in Draw, so a blue highlight wins over the red disabled
		/// tint, with alpha 0.75.
		/// </summary>
		public bool isMainGhost;
		public GameObject ghostMod;
		public float gModuleAngle;
		public float gModuleDistance;
		public float sortingDistance = -1;

		/// <summary>
		/// Stats are set before the base call so it sees them; percentBuilt is set after it, so
		/// whatever the base assigns is replaced by 100.
		/// </summary>
		public override void Initialize (Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
		{
			objectModel = content.Load<Model> ("M\\B\\E\\EReactor");
			glassModel = content.Load<Model> ("M\\B\\E\\EReactorGlass");
			maxHealth = 10000;
			currentHealth = 10000;
			size = 6f;
			size = 10f;
			modelRadius = 8000;
			selectionSize = 0.5f;
			healthBarSize = 1.5f;
			typeOfObject = "connectingGhostModel";

			base.Initialize (game1, content, graphicsDevice, initPosition, initRotation, objectID);
			percentBuilt = 100f;
		}

		public override void Update (AdjustedGameTime gameTime)
		{
			base.Update (gameTime);
		}

		public override void Draw (AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
			// Weapons are moved to the ghost's position on every draw, not on update.
			for (int i = 0; i < Weapons.Count; i++) {
				Weapons [i].position = this.position;
			}

			BlendState blend = new BlendState ();
			DepthStencilState DepthBufferState = new DepthStencilState ();

			Matrix[] boneTransforms = new Matrix[objectModel.Bones.Count];
			objectModel.CopyAbsoluteBoneTransformsTo (boneTransforms);
			bool drawTransparent = this.drawTransparent;
			if (isBuilding) {
				drawTransparentAlpha = 1.0f;
			}
			// A partly built object fades with progress, e.g. percentBuilt 40 gives alpha 0.4.
			if (percentBuilt < 100f) {
				drawTransparent = true;
				drawTransparentAlpha = percentBuilt / 100f;
			}

			blend = new BlendState ();
			// Output colour is the source times the device blend factor, and destination pixels
			// are not added in; DepthRead tests depth without writing it.
			blend.ColorSourceBlend = Blend.BlendFactor;
			blend.ColorDestinationBlend = Blend.Zero;
			blend.AlphaSourceBlend = Blend.BlendFactor;
			blend.AlphaDestinationBlend = Blend.Zero;
			blend.ColorBlendFunction = BlendFunction.Add;
			graphicsDevice.BlendState = blend;
			DepthBufferState = new DepthStencilState ();
			DepthBufferState = DepthStencilState.DepthRead;
			graphicsDevice.DepthStencilState = DepthBufferState;

			foreach (ModelMesh mesh in objectModel.Meshes) {
				foreach (BasicEffect effect in mesh.Effects) {
					effect.Alpha = objectAlpla;
					if (drawTransparent) {
						effect.Alpha = drawTransparentAlpha;
					}
					effect.LightingEnabled = true;
					effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
					effect.DirectionalLight0.Direction = direction;
					// The light points from the sun toward the ghost, normalized to unit length.
					Vector3 ghostDirection = position - currentSystem.Sun.position;
					ghostDirection.Normalize ();
					effect.DirectionalLight0.Direction = ghostDirection;
					if (typeOfObject != "asteroid") {
						effect.DirectionalLight0.Direction *= 1.5f;
					}

					effect.DirectionalLight0.SpecularColor = new Vector3 (1f);
					effect.SpecularPower = 128;

					effect.AmbientLightColor = ambientColor;
					if (ambientOnly) {
						effect.DirectionalLight0.SpecularColor = new Vector3 (0.01f, 0.01f, 0.01f);
						effect.DirectionalLight0.DiffuseColor = new Vector3 (0.01f, 0.01f, 0.01f);
					}
					if (isDisabled) {
						effect.AmbientLightColor = new Vector3 (1.0f, 0.0f, 0.0f);
					}

					// These later assignments replace the values set above, so the ghost ends with
					// alpha 0.5 and a bluish ambient (0.5, 0.5, 0.75) unless it is disabled or
					// highlighted.
					effect.TextureEnabled = false;
					effect.Alpha = 0.5f;
					effect.LightingEnabled = true;
					effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
					effect.DirectionalLight0.Direction = direction;

					effect.DirectionalLight0.SpecularColor = new Vector3 (1f);
					effect.SpecularPower = 128;
					effect.AmbientLightColor = new Vector3 (0.5f, 0.5f, 0.75f);
					if (isDisabled) {
						effect.Alpha = 0.75f;
						effect.AmbientLightColor = new Vector3 (1f, 0.25f, 0.25f);
					}
					if (isBlueHighlight) {
						effect.Alpha = 0.75f;
						effect.AmbientLightColor = new Vector3 (0.25f, 0.25f, 1.0f);
					}

					// Order: bone transform, uniform scale by size times buildingScale times
					// warpScale, yaw/pitch/roll rotation, then translation to position plus
					// warpOffset.
					effect.World = boneTransforms [mesh.ParentBone.Index] * Matrix.CreateScale (size * buildingScale * warpScale) * Matrix.CreateFromYawPitchRoll (directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation (new Vector3 (position.X, position.Y, position.Z) + warpOffset);

					effect.View = View;
					effect.Projection = Projection;
					Vector3 nearsource = new Vector3 (0, 0, 0);
					Viewport viewport = graphicsDevice.Viewport;
					// Projects the model origin to screen space; it counts as visible only
					// strictly inside the viewport bounds.
					Vector3 nearPoint = viewport.Project (nearsource, Projection, View, effect.World);

					screenPosition.X = nearPoint.X;
					screenPosition.Y = nearPoint.Y;
					if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height) {
						visible = true;
					} else {
						visible = false;
						if (isBuilding) {
							effect.World = boneTransforms [mesh.ParentBone.Index] * Matrix.CreateScale (size * buildingScale * warpScale) * Matrix.CreateFromYawPitchRoll (directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation (new Vector3 (position.X, position.Y, position.Z) + warpOffset);
						}
					}

					if (typeOfObject == "planet" || alwaysDraws) {
						visible = true;
					}
					healthBarVisible = visible;
				}
				if (visible) {
					// Because && binds tighter than ||, the percentBuilt test applies only to
					// defensePlatform1.
					if (!isBuilding || typeOfObject == "CommandShip" || typeOfObject == "defensePlatform1" && percentBuilt < 100.0) {
						mesh.Draw ();
					}
				}
			}
		}
	}
}
