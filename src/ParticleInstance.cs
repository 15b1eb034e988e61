/*
 * Draws every live particle effect of one type in one batch, using GPU hardware instancing.
 * DrawEveryInstanceOfParticle picks the first matching SpriteEffect as a template for model,
 * bones, texture and flags. It counts the particles that pass the filters, fills one transform and
 * one color per particle, sets blend and depth state, and hands the arrays to
 * DrawModelHardwareInstancing. That method uploads the arrays into per-instance vertex streams and
 * draws every mesh part with a shared content-loaded Effect. It configures that effect's extra
 * texture layers by effect type. UpdateParticleTimers must run each frame to advance the two
 * scroll offsets the draw reads, and gridGame must be assigned before any method is called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public class ParticleInstance
    {
        /// <summary>
        /// Passed to the effect as DiffuseLight on every draw; DrawEveryInstanceOfParticle
        /// overwrites it per batched object, so a draw uses the value of the last object placed in
        /// the batch.
        /// </summary>
        public Vector3 diffuseLight = new Vector3(1,1,1);
        /// <summary>
        /// Passed to the effect as AmbientLight; like diffuseLight, it ends up holding the last
        /// batched object's explosionColor scaled by 255.
        /// </summary>
        public Vector3 ambientLight = new Vector3(0.1f, 0.1f, 0.1f);

        /// <summary>
        /// Forward-running scroll offset in texture units, advanced one unit per second and kept no
        /// larger than 1.
        /// </summary>
        float moveTextureX1 = 0f;
        /// <summary>
        /// Backward-running twin of moveTextureX1, decreased one unit per second and kept no
        /// smaller than -1.
        /// </summary>
        float moveTextureXn1 = 0f;
        /// <summary>
        /// Chooses which offset a moving-texture draw uses: 1 picks moveTextureX1, anything else
        /// picks moveTextureXn1. It is reset to 1 for each mesh part and set to -1 by some effect
        /// types.
        /// </summary>
        float moveTextureXSpeed = 1f;
        float multiplyTextureX = 1;

        bool multiplyInsteadOfAdd = false;
        /// <summary>
        /// Template particle for the current batch; its model, bones, texture, type and blend flags
        /// apply to every instance drawn with it.
        /// </summary>
        SpriteEffect firstObject;
        SpriteEffect currentObject;
        public Game1 gridGame;
        /// <summary>
        /// Count of instances in the current batch; it is reused first for counting and then as the
        /// write index while filling the arrays.
        /// </summary>
        public int instanceCounter;
        /// <summary>
        /// Per-instance layout of one Matrix: four Vector4 rows at byte offsets 0, 16, 32 and 48
        /// (64 bytes). They are tagged BlendWeight 0 to 3 so the instancing shader can read them as
        /// instance attributes.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration
        (
        new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0),
        new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 1),
        new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 2),
        new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 3)
        );
        /// <summary>
        /// Second per-instance stream holding one packed 4-byte Color per instance.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration
        (
        new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0)
        );

        /// <summary>
        /// Resized to the exact batch size on every draw; Array.Resize creates the array on the
        /// first call when it is still null.
        /// </summary>
        private Matrix[] instanceTransforms;
        private Color[] colorArray;
        /// <summary>
        /// Grown only when a batch needs more vertices than it holds, and never shrunk, so the
        /// largest batch size seen is reused.
        /// </summary>
        private DynamicVertexBuffer instanceVertexBuffer;
        private DynamicVertexBuffer instanceVertexBuffer2;

        public Texture2D laserBolt1RedTexture;
        public Texture2D laserBolt1Texture;
        public Texture2D artilleryBoltTexture;
        public Texture2D wavePulseTexture;
        public Texture2D movingBeamTexture;
        public Texture2D movingBeamTexture2;
        public Texture2D movingWaveTexture;
        public Texture2D movingCloudsTexture;
        public Texture2D movingPulse20percent;
        public Texture2D gradientTexture1;
        public Texture2D gradientTexture2;
        public Texture2D gradientTexture2R;
        public Texture2D gradientConeTexture1;
        public Texture2D fireTexture1;
        public Texture2D glassShatterTexture1;
        public Texture2D streaksTexture1;

        /// <summary>
        /// Advances both scroll offsets by the frame's elapsed seconds, one forward and one
        /// backward. The wraps keep the values small so float precision does not fall off over long
        /// play. For example, a 16 ms frame starting at 0.99 gives 1.006, which wraps to 0.006.
        /// </summary>
        public void UpdateParticleTimers()
        {
            // Milliseconds divided by 1000 gives seconds, so the offset moves one texture unit per
            // second.
            moveTextureX1 += (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000 * 1);
            while (moveTextureX1 > 1f) { moveTextureX1 -= 1f; }
            while (moveTextureX1 < -1f) { moveTextureX1 += 1f; }
            moveTextureXn1 -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000 * 1);
            while (moveTextureXn1 > 1f) { moveTextureXn1 -= 1f; }
            while (moveTextureXn1 < -1f) { moveTextureXn1 += 1f; }
        }

        /// <summary>
        /// Draws instances.Length copies of each mesh part of the model. colorInstances must have
        /// at least as many entries as instances, because the color stream is read for every drawn
        /// instance. The texture feeds the "Texture" parameter, and inMovingTextureType is only
        /// consulted when inIsMovingTexture is true.
        /// </summary>
        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D texture, bool rColor, bool inIsMovingTexture, string inMovingTextureType)
        {
            // An empty batch draws nothing and skips buffer creation, since a zero-sized vertex
            // buffer cannot be made.
            if (instances.Length == 0)
                return;

            // The buffer is recreated only when too small: the old one is disposed first so its
            // GPU memory is released, then a larger one is built.
            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                    instanceVertexBuffer.Dispose();

                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }

            // Each Matrix becomes one 64-byte instance vertex matching instanceVertexDeclaration.
            // Discard lets the driver hand over fresh storage instead of stalling on a buffer the
            // GPU may still be reading.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            // Same grow-only rule for the color stream, sized from colorInstances rather than
            // instances.
            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                    instanceVertexBuffer2.Dispose();

                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);

            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    // Stream 0 has instance frequency 0, so it advances per vertex with the mesh
                    // geometry. Streams 1 and 2 have frequency 1, so they advance once per
                    // instance and supply the transform and color.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                        new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                        new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                        new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                    );

                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    // ContentManager caches loads by asset name, so every call gets the same
                    // Effect object. Parameters set in one draw therefore persist into the next
                    // unless they are set again.
                    Effect effect;
                    if (inIsMovingTexture)
                        effect = gridGame.Content.Load<Effect>("Effects\\MovingEffect1");
                    else
                        effect = gridGame.Content.Load<Effect>("Effects\\ProjectileEffect");
                    effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];
                    // World is the template model's bone transform for this mesh; each instance's
                    // own placement comes from the per-instance matrix stream.
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    effect.Parameters["Texture"].SetValue(texture);
                    // These defaults are reset on every moving-texture draw because the effect
                    // object is shared. Without them, a type that does not touch weight sources,
                    // alpha rounding or speed-from-color would inherit the previous type's
                    // settings.
                    if (inIsMovingTexture)
                    {
                        effect.Parameters["texture2WeightSource"].SetValue(0);
                        effect.Parameters["texture3WeightSource"].SetValue(0);
                        effect.Parameters["texture4WeightSource"].SetValue(0);

                        effect.Parameters["roundsAlphaDown"].SetValue(false);
                        effect.Parameters["alphaRoundingLimit"].SetValue(0);
                        effect.Parameters["usesColorForSpeed"].SetValue(false);

                        // Resets the offset choice to the forward timer; the types below that set
                        // -1 switch it to the backward one.
                        moveTextureXSpeed = 1f;
                        multiplyInsteadOfAdd = false;

                        // Each type is tested with its own if, and an unrecognized type string
                        // gets only the defaults above. Texture parameters a type does not set
                        // keep whatever an earlier draw left on the shared effect.
                        if (inMovingTextureType == "SpriteEffectMovingExplosion1")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(0);

                            effect.Parameters["usesTexture2"].SetValue(true);
                            effect.Parameters["texture2Weight"].SetValue(1);
                            effect.Parameters["texture2Speed"].SetValue(1);
                            effect.Parameters["Texture2"].SetValue(movingCloudsTexture);
                            effect.Parameters["usesTexture3"].SetValue(true);
                            effect.Parameters["texture3Weight"].SetValue(0.6f);
                            effect.Parameters["texture3Speed"].SetValue(4);
                            effect.Parameters["Texture3"].SetValue(streaksTexture1);
                            effect.Parameters["usesTexture4"].SetValue(true);
                            effect.Parameters["texture4Weight"].SetValue(1);
                            effect.Parameters["texture4Speed"].SetValue(0);
                            effect.Parameters["Texture4"].SetValue(gradientTexture1);
                        }
                        // Applies exactly the same layer setup as SpriteEffectMovingExplosion1.
                        if (inMovingTextureType == "SpriteEffectUCSLights")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(0);

                            effect.Parameters["usesTexture2"].SetValue(true);
                            effect.Parameters["texture2Weight"].SetValue(1);
                            effect.Parameters["texture2Speed"].SetValue(1);
                            effect.Parameters["Texture2"].SetValue(movingCloudsTexture);
                            effect.Parameters["usesTexture3"].SetValue(true);
                            effect.Parameters["texture3Weight"].SetValue(0.6f);
                            effect.Parameters["texture3Speed"].SetValue(4);
                            effect.Parameters["Texture3"].SetValue(streaksTexture1);
                            effect.Parameters["usesTexture4"].SetValue(true);
                            effect.Parameters["texture4Weight"].SetValue(1);
                            effect.Parameters["texture4Speed"].SetValue(0);
                            effect.Parameters["Texture4"].SetValue(gradientTexture1);
                        }
                        // Also identical to the SpriteEffectMovingExplosion1 setup.
                        if (inMovingTextureType == "SpriteEffectEFrSLights")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(0);

                            effect.Parameters["usesTexture2"].SetValue(true);
                            effect.Parameters["texture2Weight"].SetValue(1);
                            effect.Parameters["texture2Speed"].SetValue(1);
                            effect.Parameters["Texture2"].SetValue(movingCloudsTexture);
                            effect.Parameters["usesTexture3"].SetValue(true);
                            effect.Parameters["texture3Weight"].SetValue(0.6f);
                            effect.Parameters["texture3Speed"].SetValue(4);
                            effect.Parameters["Texture3"].SetValue(streaksTexture1);
                            effect.Parameters["usesTexture4"].SetValue(true);
                            effect.Parameters["texture4Weight"].SetValue(1);
                            effect.Parameters["texture4Speed"].SetValue(0);
                            effect.Parameters["Texture4"].SetValue(gradientTexture1);
                        }

                        // Glass uses the shatter texture as the one enabled extra layer, with
                        // weight source -1. Textures 3 and 4 are assigned but switched off by
                        // their uses flags. The backward timer, speed-from-color and alpha
                        // rounding at 0.85 are also enabled.
                        if (inMovingTextureType == "SpriteEffectCCGlass1")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(0);

                            effect.Parameters["usesTexture2"].SetValue(true);
                            effect.Parameters["texture2Weight"].SetValue(1);
                            effect.Parameters["texture2Speed"].SetValue(0);
                            effect.Parameters["Texture2"].SetValue(glassShatterTexture1);
                            effect.Parameters["texture2WeightSource"].SetValue(-1);
                            effect.Parameters["usesTexture3"].SetValue(false);
                            effect.Parameters["texture3Weight"].SetValue(1);
                            effect.Parameters["texture3Speed"].SetValue(0);
                            effect.Parameters["Texture3"].SetValue(gradientTexture2R);
                            effect.Parameters["texture3WeightSource"].SetValue(1);
                            effect.Parameters["usesTexture4"].SetValue(false);
                            effect.Parameters["texture4Weight"].SetValue(1);
                            effect.Parameters["texture4Speed"].SetValue(0);
                            effect.Parameters["Texture4"].SetValue(gradientConeTexture1);

                            // With speed -1, the check before the pass loop hands the shader
                            // moveTextureXn1 instead of moveTextureX1.
                            moveTextureXSpeed = -1f;
                            effect.Parameters["usesColorForSpeed"].SetValue(true);
                            effect.Parameters["alphaRoundingLimit"].SetValue(0.85f);
                            effect.Parameters["roundsAlphaDown"].SetValue(true);
                        }

                        // Debris sets only the second layer, and disables it; layers 3 and 4 keep
                        // their state from previous draws.
                        if (inMovingTextureType == "debrisCC")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(0);

                            effect.Parameters["usesTexture2"].SetValue(false);
                            effect.Parameters["texture2Weight"].SetValue(1);
                            effect.Parameters["texture2Speed"].SetValue(0);
                            effect.Parameters["Texture2"].SetValue(gradientTexture2);

                            moveTextureXSpeed = -1f;
                            effect.Parameters["usesColorForSpeed"].SetValue(true);
                        }

                        // The base texture scrolls at speed -1 with two gradient layers enabled,
                        // and the offset comes from the backward timer.
                        if (inMovingTextureType == "SpriteEffectFlatCone1")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(-1);

                            effect.Parameters["usesTexture2"].SetValue(false);
                            effect.Parameters["texture2Weight"].SetValue(1);
                            effect.Parameters["texture2Speed"].SetValue(0);
                            effect.Parameters["Texture2"].SetValue(gradientTexture2);
                            effect.Parameters["texture2WeightSource"].SetValue(-1);
                            effect.Parameters["usesTexture3"].SetValue(true);
                            effect.Parameters["texture3Weight"].SetValue(1);
                            effect.Parameters["texture3Speed"].SetValue(0);
                            effect.Parameters["Texture3"].SetValue(gradientTexture2R);
                            effect.Parameters["texture3WeightSource"].SetValue(1);
                            effect.Parameters["usesTexture4"].SetValue(true);
                            effect.Parameters["texture4Weight"].SetValue(1);
                            effect.Parameters["texture4Speed"].SetValue(0);
                            effect.Parameters["Texture4"].SetValue(gradientConeTexture1);

                            moveTextureXSpeed = -1f;
                            effect.Parameters["usesColorForSpeed"].SetValue(true);
                        }

                        // Base texture speed -2 under two gradient layers; layer 4 is disabled.
                        if (inMovingTextureType == "SpriteEffectTwistingCone1")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(-2);

                            effect.Parameters["usesTexture2"].SetValue(true);
                            effect.Parameters["texture2Weight"].SetValue(1);
                            effect.Parameters["texture2Speed"].SetValue(0);
                            effect.Parameters["Texture2"].SetValue(gradientTexture2);
                            effect.Parameters["usesTexture3"].SetValue(true);
                            effect.Parameters["texture3Weight"].SetValue(1);
                            effect.Parameters["texture3Speed"].SetValue(0);
                            effect.Parameters["Texture3"].SetValue(gradientConeTexture1);
                            effect.Parameters["usesTexture4"].SetValue(false);

                            moveTextureXSpeed = -1f;
                            effect.Parameters["usesColorForSpeed"].SetValue(true);
                        }

                        // Matches SpriteEffectTwistingCone1 apart from base texture speed 1.
                        if (inMovingTextureType == "SpriteEffectFire1")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(1);

                            effect.Parameters["usesTexture2"].SetValue(true);
                            effect.Parameters["texture2Weight"].SetValue(1);
                            effect.Parameters["texture2Speed"].SetValue(0);
                            effect.Parameters["Texture2"].SetValue(gradientTexture2);
                            effect.Parameters["usesTexture3"].SetValue(true);
                            effect.Parameters["texture3Weight"].SetValue(1);
                            effect.Parameters["texture3Speed"].SetValue(0);
                            effect.Parameters["Texture3"].SetValue(gradientConeTexture1);
                            effect.Parameters["usesTexture4"].SetValue(false);

                            moveTextureXSpeed = -1f;
                            effect.Parameters["usesColorForSpeed"].SetValue(true);
                        }

                        // This type sets no layer weights, so texture2Weight and texture3Weight
                        // keep the values from the last draw that set them.
                        if (inMovingTextureType == "SpriteEffectMovingWave1")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(-1);
                            effect.Parameters["usesTexture2"].SetValue(true);
                            effect.Parameters["Texture2"].SetValue(movingBeamTexture);
                            effect.Parameters["texture2Speed"].SetValue(0);
                            effect.Parameters["usesTexture3"].SetValue(true);
                            effect.Parameters["texture3Speed"].SetValue(-2);
                            effect.Parameters["Texture3"].SetValue(movingWaveTexture);
                            effect.Parameters["usesTexture4"].SetValue(false);
                        }

                        // Only the third layer is active, scrolling at -5 with weight source 1.
                        if (inMovingTextureType == "SpriteEffectMovingWave2")
                        {
                            effect.Parameters["wrapAround"].SetValue(true);
                            effect.Parameters["texture1Speed"].SetValue(-1);
                            effect.Parameters["usesTexture2"].SetValue(false);
                            effect.Parameters["texture2Speed"].SetValue(0);
                            effect.Parameters["usesTexture3"].SetValue(true);
                            effect.Parameters["texture3Weight"].SetValue(1);
                            effect.Parameters["texture3Speed"].SetValue(-5);
                            effect.Parameters["Texture3"].SetValue(movingCloudsTexture);
                            effect.Parameters["texture3WeightSource"].SetValue(1);
                            effect.Parameters["usesTexture4"].SetValue(false);
                        }

                    }

                    // Set for every draw, moving or not, so no earlier batch's transparency,
                    // lighting or recolor flag leaks into this one.
                    effect.Parameters["isExhaust"].SetValue(false);
                    effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    effect.Parameters["DiffuseLight"].SetValue(diffuseLight);
                    effect.Parameters["AmbientLight"].SetValue(ambientLight);
                    effect.Parameters["reColor"].SetValue(rColor);

                    // A result of -1 means the visible system was not found; SunPosition is then
                    // left at whatever value the shared effect last held.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                        effect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);
                    // The camera position is only supplied to moving-texture draws.
                    if (inIsMovingTexture)
                    {
                        effect.Parameters["cameraPositionSet"].SetValue(true);
                        effect.Parameters["CameraPosition"].SetValue(gridGame.cameraPosition);
                    }
                    if (inIsMovingTexture)
                    {
                        Vector2 inMoveCoords = Vector2.Zero;
                        float currentTextureX = 1f;
                        // An exact comparison is reliable here because moveTextureXSpeed is only
                        // ever assigned 1f or -1f.
                        if (moveTextureXSpeed == 1)
                            currentTextureX = moveTextureX1;
                        else
                            currentTextureX = moveTextureXn1;
                        // Only the X coordinate is shifted; Y stays 0, so scrolling is horizontal.
                        inMoveCoords.X += currentTextureX;
                        effect.Parameters["shouldMultiplyCoords"].SetValue(false);
                        effect.Parameters["moveTextureCoords"].SetValue(inMoveCoords);
                    }
                    else
                    {
                        // Non-moving draws turn wrapping off and zero the offset, so settings left
                        // by a moving draw on the cached effect do not carry over.
                        effect.Parameters["wrapAround"].SetValue(false);
                        Vector2 inMoveCoords = Vector2.Zero;
                        effect.Parameters["moveTextureCoords"].SetValue(inMoveCoords);
                    }

                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        // Base vertex is 0 because the mesh part's VertexOffset is already applied
                        // in the stream 0 binding. The instance count comes from instances.Length.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                            PrimitiveType.TriangleList, 0, 0, meshPart.NumVertices,
                            meshPart.StartIndex, meshPart.PrimitiveCount, instances.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Draws, in one instanced call, every particle in particleList whose typeOfObject equals
        /// type. A particle must also be in the visible system, have explode set, and be within
        /// effects view range or marked low quality. inDrawType "particle" or "glass" sets blend
        /// and depth state first, and other values leave the device's current depth state in place.
        /// </summary>
        public virtual void DrawEveryInstanceOfParticle(string type, string inDrawType, List<SpriteEffect> particleList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool hasBeenFound = false;
            float blockAlpha = 0;
            for (int i = 0; i < particleList.Count; i++)
            {
                blockAlpha = (particleList[i].currentLife - (particleList[i].lifespan / 2.0f)) / (particleList[i].lifespan / 2.0f);

                if (particleList[i].objectAlpla != 1.0f)
                    blockAlpha = 1 - particleList[i].objectAlpla;

                if (blockAlpha < 0)
                    blockAlpha = 0;

                // The first particle of the type in the visible system becomes the template;
                // setting i to Count ends the loop at that match.
                if (particleList[i].typeOfObject == type && particleList[i].currentSystem.systemID == gridGame.level1.visibleSystem)
                {
                    firstObject = particleList[i];
                    hasBeenFound = true;
                    i = particleList.Count;
                }
            }
            // Nothing of this type is visible, so nothing is drawn and firstObject keeps its
            // reference from an earlier call.
            if (!hasBeenFound)
                return;
            // Without a model the template cannot be drawn, so the batch is skipped.
            if (firstObject.objectModel == null)
                return;

            // The counting pass applies exactly the same filter as the filling pass below, so the
            // resized arrays hold exactly the filled entries. Changing one filter without the
            // other would leave unfilled slots or index past the end.
            instanceCounter = 0;
            for (int i = 0; i < particleList.Count; i++)
            {
                float cameraDistanceFromObject = Vector3.Distance(game.cameraPosition, particleList[i].position);
                // Distance culling against the settings slider, where a slider value of 4000000 or
                // more disables the cutoff. For example, with the slider at 5000, an object 6000
                // units away is skipped unless isLowQuality is set.
                bool shouldDraw = cameraDistanceFromObject < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000;
                if (particleList[i].isLowQuality)
                    shouldDraw = true;
                if (particleList[i].typeOfObject == type)
                {
                    if (shouldDraw && particleList[i].currentSystem.systemID == gridGame.level1.visibleSystem && particleList[i].explode)
                    {
                        instanceCounter++;
                    }
                }
            }
            // When the count is 0, the arrays become empty and DrawModelHardwareInstancing returns
            // at its empty check without drawing.
            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);
            BlendState currentBlendState = new BlendState();
            DepthStencilState currentStencilState = new DepthStencilState();
            // Every instance shares the template model's absolute bone transforms; only the
            // per-instance matrix differs.
            Matrix[] originalBoneTransforms = new Matrix[firstObject.objectModel.Bones.Count];
            firstObject.objectModel.CopyAbsoluteBoneTransformsTo(originalBoneTransforms);

            // Additive blending (source times alpha plus destination times one) with DepthRead.
            // Particles are hidden by nearer solid geometry but do not write depth, so overlapping
            // particles do not cut each other off.
            if(inDrawType == "particle")
            {
                currentBlendState = new BlendState();
                currentBlendState.ColorSourceBlend = Blend.SourceAlpha;
                currentBlendState.ColorDestinationBlend = Blend.One;
                currentBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                currentBlendState.AlphaDestinationBlend = Blend.One;
                currentBlendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = currentBlendState;
                currentStencilState = new DepthStencilState();
                currentStencilState = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = currentStencilState;
            }
            // Glass ends with the same additive blend and DepthRead state as "particle"; the blend
            // state is replaced again before the draw below.
            if (inDrawType == "glass")
            {
                currentStencilState = new DepthStencilState();
                graphicsDevice.BlendState = BlendState.AlphaBlend;
                currentBlendState = new BlendState();
                currentBlendState.ColorSourceBlend = Blend.SourceAlpha;
                currentBlendState.ColorDestinationBlend = Blend.One;
                currentBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                currentBlendState.AlphaDestinationBlend = Blend.One;
                currentBlendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = currentBlendState;
                currentStencilState = new DepthStencilState();
                currentStencilState = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = currentStencilState;
            }

            instanceCounter = 0;
            for (int i = 0; i < particleList.Count; i++)
            {
                blockAlpha = (particleList[i].currentLife - (particleList[i].lifespan / 2.0f)) / (particleList[i].lifespan / 2.0f);

                if (particleList[i].objectAlpla != 1.0f)
                    blockAlpha = 1 - particleList[i].objectAlpla;

                if (blockAlpha < 0)
                    blockAlpha = 0;
                float cameraDistanceFromObject = Vector3.Distance(game.cameraPosition, particleList[i].position);
                bool shouldDraw = cameraDistanceFromObject < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000;
                if (particleList[i].isLowQuality)
                    shouldDraw = true;
                // Same filter as the counting pass; instanceCounter now serves as the next free
                // slot in the arrays.
                if (particleList[i].typeOfObject == type)
                {
                    if (shouldDraw && particleList[i].currentSystem.systemID == gridGame.level1.visibleSystem && particleList[i].explode)
                    {
                        currentObject = particleList[i];

                        if (firstObject.objectModel != null)
                        {
                            bool drawTransparent = currentObject.drawTransparent;
                            // A partly built object gets drawTransparentAlpha equal to its built
                            // fraction, for example 40 percent gives 0.4.
                            if (currentObject.percentBuilt < 100)
                                currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100.0f;

                            diffuseLight = currentObject.color * 255;

                            Vector3 normalizedDiffuseDirection = currentObject.position- currentObject.currentSystem.Sun.position;
                            normalizedDiffuseDirection.Normalize();
                            ambientLight = currentObject.explosionColor * 255;

                            // XNA uses row vectors, so this product scales first, then rotates
                            // (yaw from Y, pitch from X, roll from Z), then translates to the
                            // particle's position.
                            instanceTransforms[instanceCounter] = Matrix.CreateScale((currentObject.size * currentObject.baseSize) * currentObject.displayShape) *
                                                                Matrix.CreateFromYawPitchRoll(currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) *
                                                                Matrix.CreateTranslation(currentObject.position);
                            // Instance alpha is half of effectAlpha times baseAlpha on a 0 to 255
                            // scale. For example, effectAlpha 1 and baseAlpha 1 give 127 after
                            // truncation.
                            colorArray[instanceCounter] = new Color((int)currentObject.color.X, (int)currentObject.color.Y, (int)currentObject.color.Z, (int)((currentObject.effectAlpha / 2) * currentObject.baseAlpha * 255));
                            if (currentObject.isMovingTexture)
                            {
                                // The matrices built above have M14 equal to 0, so the slot is
                                // free to carry a per-instance scroll value to the shader. For
                                // example, lifespan 2, currentLife 0.5 and fraction 1 give (1 -
                                // 0.25) * 1 = 0.75. Particles with a fixed timer send fixedTimer
                                // instead.
                                if (!currentObject.usesFixedTimer)
                                    instanceTransforms[instanceCounter].M14 = (1f - (currentObject.currentLife / currentObject.lifespan)) * (1f * currentObject.fractionOfTextureToScroll);
                                else
                                    instanceTransforms[instanceCounter].M14 = currentObject.fixedTimer;

                                if (!currentObject.explode)
                                    colorArray[instanceCounter].A = 0;
                            }

                            instanceCounter++;
                        }
                    }
                }
            }
            // The blend state is rebuilt here, replacing whatever the inDrawType branches set:
            // additive by default, or standard alpha blending when the template asks for it. The
            // depth state set above is kept.
            currentBlendState = new BlendState();
            currentBlendState.ColorSourceBlend = Blend.SourceAlpha;
            currentBlendState.ColorDestinationBlend = Blend.One;
            currentBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            currentBlendState.AlphaDestinationBlend = Blend.One;
            currentBlendState.ColorBlendFunction = BlendFunction.Add;

            if (firstObject.usesAlphaBlend)
                currentBlendState = BlendState.AlphaBlend;
            graphicsDevice.BlendState = currentBlendState;
            // These two types, and any template flagged reColor, draw with recoloring on. The
            // texture is taken from the first mesh's first effect, which must be a BasicEffect or
            // the cast throws.
            if (firstObject.typeOfObject == "SpriteEffectExplosion5" || firstObject.typeOfObject == "SpriteEffectConstruction" || firstObject.reColor)
            {
                DrawModelHardwareInstancing(firstObject.objectModel, originalBoneTransforms,instanceTransforms, colorArray, View, Projection, 1f, ((BasicEffect)firstObject.objectModel.Meshes[0].Effects[0]).Texture, true, firstObject.isMovingTexture, firstObject.typeOfObject);
                return;
            }
            DrawModelHardwareInstancing(firstObject.objectModel, originalBoneTransforms, instanceTransforms, colorArray, View, Projection, 1f, ((BasicEffect)firstObject.objectModel.Meshes[0].Effects[0]).Texture, false, firstObject.isMovingTexture, firstObject.typeOfObject);
        }
    }
}
