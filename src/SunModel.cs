/*
 * Draws a sun as a CelestialBody: a sphere model wrapped by three atmosphere layers and an atmo
 * glow, 30 corona flares drawn with GPU hardware instancing, and an optional range circle.
 * Initialize generates flare data with random speed and rotation, then forces planetType to 0 so
 * the first branch chooses the model and layer settings. It then sizes the layers and calls base
 * initialization last. DrawSunFlares spins each flare and fills reused per-instance matrix and
 * color arrays, which DrawModelHardwareInstancing streams into dynamic vertex buffers bound beside
 * each mesh part. Draw sets additive blending with read-only depth, draws the range circle when
 * shown, then the three layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
namespace EmpyreanFrontier
{
	public class SunModel : CelestialBody
	{
		/// <summary>
		/// Model drawn once per corona flare through instancing in DrawSunFlares.
		/// </summary>
		public Model sunFlareModel;
		/// <summary>
		/// Multiplier for the atmo glow size; Draw uses size × displayScale × 30.
		/// </summary>
		public float sunAtmoSize = 30;
		/// <summary>
		/// Extra atmo scale used only in the planetType 1 and 2 branches of Initialize.
		/// </summary>
		public float sunAtmo2Size = 0.1f;
		/// <summary>
		/// Initialize adds 30 entries; DrawSunFlares sizes its instance arrays from this count.
		/// </summary>
		public List<SunFlareData> sunFlares = new List<SunFlareData> { };
		/// <summary>
		/// Number of instance slots filled by the last DrawSunFlares call; since canDraw is always
		/// true there, it equals sunFlares.Count.
		/// </summary>
		public int instanceCounter;

		/// <summary>
		/// planetType values for a sun; Initialize sets planetType to 0 in any case.
		/// </summary>
		public enum PlanetType
		{
			Sun = 0
		}

        //hardware instancing
        static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration
        (
          new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0),
          new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 1),
          new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 2),
          new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 3)
        );

        /// <summary>
        /// Each Matrix is uploaded as one 64-byte vertex matching instanceVertexDeclaration: four
        /// Vector4 rows at offsets 0, 16, 32 and 48 as BlendWeight 0 to 3.
        /// </summary>
        Matrix[] instanceTransforms;
        /// <summary>
        /// One Color per instance, matching the single Color element of instanceVertexDeclaration2.
        /// </summary>
        Color[] colorArray;
        /// <summary>
        /// Grown when too small and reused across frames; it never shrinks.
        /// </summary>
        DynamicVertexBuffer instanceVertexBuffer;

        static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration
        (
          new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0)
        );
        DynamicVertexBuffer instanceVertexBuffer2;

		public Vector3 diffuseLight = new Vector3(1, 1, 1);
        public Vector3 ambientLight = new Vector3(0.1f, .1f, 0.1f);
        /// <summary>
        /// Draws every part of model once per entry in instances, with per-instance world matrices
        /// and colors fed as extra vertex streams to the HardwareInstancing technique of
        /// ProjectileEffect.
        /// </summary>
        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D texture)
        {
            // Overwrites the public light fields on every call, so the flares get no diffuse light
            // and full white ambient.
            diffuseLight = new Vector3(0, 0, 0);
            ambientLight = new Vector3(1, 1, 1);

            // An empty instance array returns before any buffer is created or drawn.
            if (instances.Length == 0)
                return;

            // Recreates the buffer only when missing or too small. With 30 flares it is built once
            // and then reused, and the draw count comes from instances.Length, not VertexCount.
            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                    instanceVertexBuffer.Dispose();

                instanceVertexBuffer = new DynamicVertexBuffer(game.GraphicsDevice, instanceVertexDeclaration,
                                                               instances.Length, BufferUsage.WriteOnly);
            }

            // Discard lets the GPU keep reading the old contents while new data is written.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            // The color buffer is sized from colorInstances.Length, separately from the matrices;
            // DrawSunFlares passes arrays of the same length.
            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                    instanceVertexBuffer2.Dispose();

                instanceVertexBuffer2 = new DynamicVertexBuffer(game.GraphicsDevice, instanceVertexDeclaration2,
                                                               colorInstances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);

            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    // Stream 0 carries mesh vertices at frequency 0; the two instance streams use
                    // frequency 1, so they advance once per instance.
                    game.GraphicsDevice.SetVertexBuffers(new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                                                     new VertexBufferBinding(instanceVertexBuffer, 0, 1), new VertexBufferBinding(instanceVertexBuffer2, 0, 1));
                    game.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    // ContentManager caches loads by name, so this returns the same Effect each
                    // time and parameters set earlier persist.
                    Effect effect = game.Content.Load<Effect>("Effects\\ProjectileEffect");

                    effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];

                    // World holds only the bone transform; per-instance placement comes from the
                    // matrix stream.
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    effect.Parameters["Texture"].SetValue(texture);
                    effect.Parameters["isExhaust"].SetValue(false);
                    effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    effect.Parameters["DiffuseLight"].SetValue(diffuseLight);
                    effect.Parameters["AmbientLight"].SetValue(ambientLight);
                    effect.Parameters["reColor"].SetValue(false);

                    // When the lookup returns -1, SunPosition keeps whatever value the shared
                    // effect last held.
                    if(game.FindSolarSystemWithIndex(game.level1.visibleSystem) != -1)
                        effect.Parameters["SunPosition"].SetValue(game.cameraPosition);

                    effect.Parameters["wrapAround"].SetValue(false);

                    Vector2 dir = (new Vector2(0, 0));
                    effect.Parameters["moveTextureCoords"].SetValue(dir);

                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        // Draws the part instances.Length times in one call.
                        game.GraphicsDevice.DrawInstancedPrimitives(
                            PrimitiveType.TriangleList, 0, 0, meshPart.NumVertices,
                            meshPart.StartIndex, meshPart.PrimitiveCount, instances.Length);
                    }
                }
            }
        }

		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
		{
			Random random = new Random(game1.RandomSeed());

			sunFlareModel = content.Load<Model>("M\\P\\SunFlare");
			// Scales the layer, glow, flare and range-circle sizes.
			displayScale = 0.666f;

			//sun corona flares
			for (int l = 0; l < 30; l++)
			{
				SunFlareData sunFlareHold = new SunFlareData();
				// Each component is (Next(0, 1000) − 500) / 1000, from −0.5 to 0.499; a draw of
				// 250 gives −0.25.
				Vector3 newSpeed = new Vector3((random.Next(0, 1000) - 500) / 1000f, (random.Next(0, 1000) - 500) / 1000f, (random.Next(0, 1000) - 500) / 1000f);
				sunFlareHold.speed = newSpeed;
				// Values run from 0 to 359.9 in steps of 0.1 and are later passed to
				// CreateFromYawPitchRoll, which reads them as radians.
				sunFlareHold.rotation = new Vector3(random.Next(0, 3600) * 0.1f, random.Next(0, 3600) * 0.1f, random.Next(0, 3600) * 0.1f);

				sunFlares.Add(sunFlareHold);
			}
			hasShields = false;

			typeOfObject = "sun";
			// Forced to 0 here, so the first branch below is the one taken.
			planetType = 0;

			if (planetType == 0)
			{
				objectModel = content.Load<Model>("M\\gasGiant1");
				atmosphereStrength = 0.5f;
				atmosphere.atmosphereType = 4;
				clouds1.atmosphereType = 4;
				clouds2.atmosphereType = 4;

				atmosphere.rotationSpeed = 40;
				clouds1.rotationSpeed = -40;
				clouds2.rotationSpeed = 30;
				// Glow size is size × 30 × 0.666, so a size of 1 gives 19.98.
				atmo.Initialize(game1, initPosition, size * sunAtmoSize * displayScale, 0);
			}
			else if (planetType == 1)
			{
				objectModel = content.Load<Model>("M\\Planets\\rockPlanet1");
				atmosphereStrength = 0.25f;
				atmosphere.atmosphereType = 0;
				clouds1.atmosphereType = 0;
				clouds2.atmosphereType = 0;

				atmosphere.rotationSpeed = 3;
				clouds1.rotationSpeed = 2;
				clouds2.rotationSpeed = 1;
				atmo.Initialize(game1, initPosition, size * sunAtmoSize * sunAtmo2Size * displayScale, 2);
			}
			else if (planetType == 2)
			{
				objectModel = content.Load<Model>("M\\gasGiant1");
				atmosphereStrength = 0.5f;
				atmosphere.atmosphereType = 2;
				clouds1.atmosphereType = 3;
				clouds2.atmosphereType = 2;
				atmosphere.rotationSpeed = 20;
				clouds1.rotationSpeed = -15;
				clouds2.rotationSpeed = 10;
				atmo.Initialize(game1, initPosition, size * sunAtmoSize * sunAtmo2Size * displayScale, 3);
			}
			else
			{
				objectModel = content.Load<Model>("M\\rockPlanet1");
				atmosphereStrength = 0.33f;
				atmosphere.atmosphereType = 0;
				clouds1.atmosphereType = 0;
				clouds2.atmosphereType = 0;
				atmosphere.rotationSpeed = 3;
				clouds1.rotationSpeed = 2;
				clouds2.rotationSpeed = 1;
				atmo.Initialize(game1, initPosition, size * sunAtmoSize * displayScale, 2);
			}

			maxHealth = 25000;
			currentHealth = 25000;
			modelRadius = 2000;
			healthBarSize = 2.5f;
			isSelectable = false;

			// All four layers share one alpha.
			atmo.alpha = atmosphereStrength;
			atmosphere.atmosphereAlpha = atmosphereStrength;
			clouds1.atmosphereAlpha = atmosphereStrength;
			clouds2.atmosphereAlpha = atmosphereStrength;

			// Each layer's size is set after its Initialize, so it replaces whatever that call
			// assigned. Factors 1.005, 1.010 and 1.015 (each × 0.96) stack the shells outward in
			// the order 0, 1, 2.
			atmosphere.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
			atmosphere.size = size * 1.005f * 0.96f * displayScale;
			atmosphere.atmosphereOrder = 0;
			clouds1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
			clouds1.size = size * 1.010f * 0.96f * displayScale;
			clouds1.atmosphereOrder = 1;
			clouds2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
			clouds2.size = size * 1.015f * 0.96f * displayScale;
			clouds2.atmosphereOrder = 2;

			// Base initialization runs last, after the model and layers are configured.
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
		}

        public override void Update(AdjustedGameTime gameTime)
        {
            // The layers advance before the base update.
            atmosphere.Update(gameTime);
            clouds1.Update(gameTime);
            clouds2.Update(gameTime);
            base.Update(gameTime);
        }

		public override void DrawSunFlares(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
			// Additive blending: source × alpha is added to what is already on screen.
			BlendState blending = new BlendState();
			blending.ColorSourceBlend = Blend.SourceAlpha;
			blending.ColorDestinationBlend = Blend.One;
			blending.AlphaSourceBlend = Blend.SourceAlpha;
			blending.AlphaDestinationBlend = Blend.One;
			blending.ColorBlendFunction = BlendFunction.Add;
			graphicsDevice.BlendState = blending;

			DepthStencilState depthState = new DepthStencilState();
			// DepthRead tests depth without writing it, so overlapping flares do not hide each
			// other.
			depthState = DepthStencilState.DepthRead;
			graphicsDevice.DepthStencilState = depthState;

			Matrix[] boneTransforms = new Matrix[sunFlareModel.Bones.Count];
			sunFlareModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

			// Array.Resize creates the array when it is null and keeps existing contents
			// otherwise.
			Array.Resize(ref instanceTransforms, sunFlares.Count);
            Array.Resize(ref colorArray, sunFlares.Count);
            instanceCounter = 0;
            // HARDWARE INSTANCING
			for (int l = 0; l < sunFlares.Count; l++)
			{
				bool canDraw = true;

				if (canDraw)
				{
					// Only the X rotation advances, by speed.X per second; with speed 0.25 and a
					// 16 ms frame it gains 0.004.
					sunFlares[l].rotation.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * sunFlares[l].speed.X;
					
                    // Scale by size × 0.666 × 22, rotate, then move to the sun's position.
                    instanceTransforms[instanceCounter] = Matrix.CreateScale(size * displayScale * 22) * Matrix.CreateFromYawPitchRoll(sunFlares[l].rotation.Y, sunFlares[l].rotation.X, sunFlares[l].rotation.Z) 
                        * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) ); 

                    // Every flare is white with alpha 127, about half opacity.
                    colorArray[instanceCounter] = new Color(255, 255, 255, 127);
				
                    instanceCounter += 1;
                }
            }
            float alphaHold = 1;

            // The flare texture is taken from the first BasicEffect of the model's first mesh.
            DrawModelHardwareInstancing(sunFlareModel, boneTransforms, instanceTransforms, colorArray, View, Projection, alphaHold, ((BasicEffect)sunFlareModel.Meshes[0].Effects[0]).Texture);
		}

		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
			// Recomputed from the current size on every draw.
			atmo.size = size * displayScale * sunAtmoSize;
			atmo.alpha = atmosphereStrength;

			BlendState blending = new BlendState();
			blending.ColorSourceBlend = Blend.SourceAlpha;
			blending.ColorDestinationBlend = Blend.One;
			blending.AlphaSourceBlend = Blend.SourceAlpha;
			blending.AlphaDestinationBlend = Blend.One;
			blending.ColorBlendFunction = BlendFunction.Add;
			graphicsDevice.BlendState = blending;

			DepthStencilState depthState = new DepthStencilState();
			depthState = DepthStencilState.DepthRead;
			graphicsDevice.DepthStencilState = depthState;

            Matrix[] boneTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

            // The range circle appears only in solar systems with range circles on and the
            // interface shown.
            if(currentSystem.isSolarSystem && game.inputController.rangeCirclesActive && !game.mainInterface.hideInterface)
            {
                // This additive state is replaced by BlendState.AlphaBlend before drawing, so the
                // circle uses standard alpha blending.
                blending = new BlendState();
                blending.ColorSourceBlend = Blend.SourceAlpha;
                blending.ColorDestinationBlend = Blend.One;
                blending.AlphaSourceBlend = Blend.SourceAlpha;
                blending.AlphaDestinationBlend = Blend.One;
                blending.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = blending;

                graphicsDevice.BlendState = BlendState.AlphaBlend;
                depthState = new DepthStencilState();
                // No depth test, so the circle shows through other geometry.
                depthState = DepthStencilState.None;
                graphicsDevice.DepthStencilState = depthState;

                foreach (ModelMesh mesh in game.rangeCircle.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.DiffuseColor = new Vector3(55f, 55f, 55f);
                        effect.Alpha = 0.05f;
                        // Circle scale is size × 0.666 × 4 around the sun's position.
                        effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * displayScale * 4) *
                        Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                        * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }

			// Alpha is reapplied on every draw, so changes to atmosphereStrength take effect
			// without reinitializing.
			atmosphere.atmosphereAlpha = atmosphereStrength;
			clouds1.atmosphereAlpha = atmosphereStrength;
			clouds2.atmosphereAlpha = atmosphereStrength;

			// Drawn in the same order as atmosphereOrder: 0, 1, 2.
			atmosphere.Draw(gameTime, graphicsDevice, View, Projection);
			clouds1.Draw(gameTime, graphicsDevice, View, Projection);
			clouds2.Draw(gameTime, graphicsDevice, View, Projection);
		}
	}
}
