/*
 * Draws many copies of one model with hardware instancing, using one instanced draw per mesh part
 * per effect pass. DrawEveryInstanceOfModel stores the Game1 reference and turns each DisplayModel
 * in a list into a world matrix and a white color. It then sets render states and passes the
 * arrays to DrawModelHardwareInstancing. That method copies the arrays into two dynamic vertex
 * buffers, which are kept across calls and replaced only when too small, binds them beside the
 * mesh geometry, and fills the InstancedModel effect, loaded once and reused. gridGame must be set
 * first, since it supplies the device, content, camera and solar system data.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier{
	       		// Draws a model using hardware instancing.

		public class DisplayModelInstance
		{
			/// <summary>
			/// Loaded on the first draw that finds it null, then kept for later calls.
			/// </summary>
			public Effect effect;
			public Game1 gridGame;
             Vector3 systemLight = new Vector3(1,1,1);
            Vector3 lightDirection = new Vector3(1,1,1);
            float ambientLightStrength = 1;
            /// <summary>
            /// Sent to the shader as DiffuseLight and AmbientLight for every mesh part drawn.
            /// </summary>
            public Vector3 diffuseLight = new Vector3(1,1,1);
            public Vector3 ambientLight = new Vector3(0.25f, 0.25f, 0.25f);

            /// <summary>
            /// Number of instance entries filled by the most recent DrawEveryInstanceOfModel call.
            /// </summary>
            public int instanceCounter = 0;
                /// <summary>
                /// Per-instance arrays reused across calls and resized to the list length each
                /// time; Array.Resize creates them on first use.
                /// </summary>
                Matrix[] instanceTransforms;
                Color[] colorArray;
                /// <summary>
                /// GPU copies of the matrix and color arrays. They keep their size between calls
                /// and are replaced only when a larger count arrives.
                /// </summary>
                DynamicVertexBuffer instanceVertexBuffer;   
                DynamicVertexBuffer instanceVertexBuffer2;
                /// <summary>
                /// One 4x4 world matrix per instance, sent as four Vector4 rows in BlendWeight
                /// channels 0-3, 16 bytes apart; 64 bytes per instance.
                /// </summary>
                static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration
                (
                        new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0),
                        new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 1),
                        new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 2),
                        new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 3));

                /// <summary>
                /// One packed Color per instance, 4 bytes, read as vertex color channel 0 from the
                /// third vertex stream.
                /// </summary>
                static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration
                (
                       new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0));

                /// <summary>
                /// Name of the texture passed on the previous call. The literal name "null" makes
                /// the draw set the texture every time.
                /// </summary>
                string lastTextureLoaded = "null";

                        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones,
                                        Matrix[] instances, Color[] colorInstances, 
                                            Matrix view, Matrix projection, float instanceAlpha, 
                                                Texture2D texture, string inTextureName, bool reColor, Vector3 playerColor, string mName, bool useSpecular)
                        {
                            // With no instances there is nothing to draw, and both buffers are
                            // left untouched.
                            if (instances.Length == 0)
                                return;

                                        // The buffer grows but never shrinks. A call with 50
                                        // instances after one with 200 reuses the 200-slot buffer
                                        // and draws only 50, because the draw count comes from
                                        // instances.Length.
                                        if ((instanceVertexBuffer == null) ||
                                            (instances.Length > instanceVertexBuffer.VertexCount))
                                        {
                                            if (instanceVertexBuffer != null)
                                                instanceVertexBuffer.Dispose();

                                            instanceVertexBuffer = new DynamicVertexBuffer(
                                                                            gridGame.GraphicsDevice,
                                                                            instanceVertexDeclaration,
                                                                            instances.Length,
                                                                            BufferUsage.WriteOnly);
                                        }
                                        
                                        // Discard lets the driver hand back fresh memory instead
                                        // of waiting for the GPU to finish draws still reading the
                                        // old contents.
                                        instanceVertexBuffer.SetData(instances, 0,
                                                instances.Length, SetDataOptions.Discard);
                                        
                                         // The color buffer is sized from colorInstances on its
                                         // own, and the draw reads one color per instance, so
                                         // colorInstances needs at least as many entries as
                                         // instances.
                                         if ((instanceVertexBuffer2 == null) ||
                                            (colorInstances.Length > instanceVertexBuffer2.VertexCount))
                                        {
                                            if (instanceVertexBuffer2 != null)
                                                instanceVertexBuffer2.Dispose();

                                            instanceVertexBuffer2 = new DynamicVertexBuffer(
                                                                            gridGame.GraphicsDevice,
                                                                            instanceVertexDeclaration2,
                                                                            colorInstances.Length,
                                                                            BufferUsage.WriteOnly);
                                        }
                                        
                                        instanceVertexBuffer2.SetData(colorInstances, 0,
                                                                colorInstances.Length, SetDataOptions.Discard);
                                        // Draw the model, using the geometry instancing shader.

                            foreach (ModelMesh mesh in model.Meshes)
                            {
                                // For each part, stream 0 supplies mesh vertices per vertex.
                                // Streams 1 and 2 use instance frequency 1, so they advance one
                                // matrix and one color per instance drawn.
                                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                                {
                                    // Tell the GPU to read from both the model vertex buffer plus our
                                    // instanceVertexBuffer.
                                    gridGame.GraphicsDevice.SetVertexBuffers(
                                        new VertexBufferBinding(meshPart.VertexBuffer,
                                                                    meshPart.VertexOffset, 0),
                                        new VertexBufferBinding(instanceVertexBuffer, 0, 1), 
                                        new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                                        );

                                    // The index buffer comes from the mesh part; StartIndex and
                                    // PrimitiveCount in the draw below select its range.
                                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                                    // Set up the instance rendering effect.
                                    if (effect == null)
                                    effect = gridGame.Content.Load<Effect>("Effects\\InstancedModel");

                                    effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];

                                    // World carries the mesh's absolute bone transform from
                                    // modelBones; per-instance placement arrives separately
                                    // through the instance streams.
                                    effect.Parameters["World"].SetValue(
                                            modelBones[mesh.ParentBone.Index]);
                                    effect.Parameters["View"].SetValue(view);
                                    effect.Parameters["Projection"].SetValue(projection);
                                    // The texture is set when the name is "null" or differs from
                                    // the previous one. Two calls in a row named "ships" set it
                                    // only the first time, so a different texture passed under an
                                    // unchanged name is not applied.
                                    if (inTextureName == "null" || inTextureName != lastTextureLoaded)
                                    effect.Parameters["Texture"].SetValue(texture);

                                    lastTextureLoaded = inTextureName;

                                     effect.Parameters["reColor"].SetValue(reColor);
                                     effect.Parameters["playerColor"].SetValue(playerColor);
                                      // These two lines index solarSystems with the lookup result
                                      // behind the same -1 check used for SunPosition below.
                                      if(gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                                      {
                                      effect.Parameters["FogColor"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].systemFogColor);
                                      effect.Parameters["FogStrength"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].systemFogStrength);
                                      }


                                     effect.Parameters["Transparency"].SetValue(instanceAlpha);
                                     effect.Parameters["DiffuseLight"].SetValue(diffuseLight);
                                    effect.Parameters["AmbientLight"].SetValue(ambientLight);
                                    // When the visible-system lookup returns -1, SunPosition,
                                    // FogColor and FogStrength keep whatever values the effect
                                    // last held.
                                    if(gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                                        effect.Parameters["SunPosition"].SetValue( gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position );
                                   
                                   // Specular is either fully on (1) or fully off (0); no
                                   // intermediate strength is passed.
                                   if(useSpecular)
                                    effect.Parameters["SpecularIntensity"].SetValue(1);
                                    else
                                    effect.Parameters["SpecularIntensity"].SetValue(0);

                                        // Unit vector pointing from the look-at point toward the
                                        // camera, sent to the shader for each part.
                                        Vector3 CameraDirection = gridGame.cameraPosition - gridGame.lookAtPoint;
                                            CameraDirection.Normalize();
                                            effect.Parameters["CameraDirection"].SetValue(CameraDirection);
                                            
                                   

                                    // Each pass issues one instanced draw that renders every
                                    // instance of this mesh part together.
                                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                                    {
                                        pass.Apply();

                                        // The base vertex is 0 because the stream 0 binding
                                        // already starts at the part's VertexOffset.
                                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                                            PrimitiveType.TriangleList, 0, 0,
                                            meshPart.NumVertices, meshPart.StartIndex,
                                            meshPart.PrimitiveCount, instances.Length);
                                    }
                                }
                            }
                        }
				    /// <summary>
				    /// Stores game for use by DrawModelHardwareInstancing, builds one matrix and
				    /// one color per list entry, and then draws them all. An empty list yields
				    /// zero-length arrays, and the instanced draw then returns without drawing.
				    /// </summary>
				    public virtual void DrawEveryInstanceOfModel(Model inModel, string modelType,
                                        List<DisplayModel> modelList,
                                            Game1 game, AdjustedGameTime gameTime,
                                            GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
                        {
                             gridGame = game;
                            instanceCounter = 0;

                            //make sure our instance counter, and arrays are all set to given value.
                            {
                                instanceCounter = modelList.Count;
                                // Sized to modelList.Count; the loop below writes one entry
                                // per list item.
                                Array.Resize(ref instanceTransforms, instanceCounter);      
                                Array.Resize(ref colorArray, instanceCounter);
                            }

                            {
                                BlendState finalBlendState                                  = new BlendState();
                                DepthStencilState finalDepthStencilState                    = new DepthStencilState();
                                Matrix[] boneTransforms                                           = new Matrix[inModel.Bones.Count];
                        
                                // These absolute bone transforms become the per-mesh World
                                // matrices in the final instanced draw.
                                inModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

                                finalDepthStencilState                                  = new DepthStencilState();
                                graphicsDevice.BlendState                               = BlendState.AlphaBlend;
                                finalDepthStencilState                                  = new DepthStencilState();
                                finalDepthStencilState                                  = DepthStencilState.Default;
                                graphicsDevice.DepthStencilState                        = finalDepthStencilState;

                                {
                                    instanceCounter = 0;
                                    for (int i = 0; i < modelList.Count; i++ )
                                    {
                                        {
                                            if (inModel != null)
                                            {
                                                foreach (ModelMesh mesh in inModel.Meshes)
                                                {
                                                    foreach (BasicEffect effect in mesh.Effects)
                                                    {
                                                      

                                                        // Each instance is scaled by 10, rotated by yaw Y,
                                                        // pitch X and roll Z from directionRadians, then
                                                        // moved to its position. The value depends only on
                                                        // modelList[i], so every mesh and effect iteration
                                                        // stores the same matrix.
                                                        instanceTransforms[i] 
                                                                                        = Matrix.CreateScale(10)* 
                                                                                            Matrix.CreateFromYawPitchRoll(modelList[i].directionRadians.Y, modelList[i].directionRadians.X, modelList[i].directionRadians.Z)* 
                                                                                            Matrix.CreateTranslation(modelList[i].position);
                                                        colorArray[i] 
                                                                                        = new Color(255, 255, 255, 255);
                                                        // instanceCounter ends at modelList.Count when
                                                        // inModel has a mesh with at least one effect; with
                                                        // no such mesh it stays 0.
                                                        instanceCounter = i + 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Instances are drawn with depth testing and writing off and with
                                // alpha blending on, so where copies overlap, the later-drawn
                                // geometry appears on top.
                                finalDepthStencilState = DepthStencilState.None;
                                    graphicsDevice.DepthStencilState = finalDepthStencilState;
                                graphicsDevice.BlendState = BlendState.AlphaBlend;
                               {
                                   Vector3 temp                   = new Vector3(0,1,0);                                   
                                    // The final call passes full opacity 1 and the first mesh's
                                    // first BasicEffect texture under the name "null", so the
                                    // texture is always set. It also passes reColor false with a
                                    // green playerColor, and specular on.
                                    DrawModelHardwareInstancing(inModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 1f, ((BasicEffect)inModel.Meshes[0].Effects[0]).Texture, "null", false, temp, modelType,true);
                               }                          
                            }
                               
                        }
		
		}
	}
