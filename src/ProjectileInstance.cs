/*
 * Draws every projectile of one type in a single hardware-instanced batch.
 * DrawEveryInstanceOfProjectile collects the matching projectiles from a list and builds a world
 * matrix and a color for each one into reusable arrays. It also sets blend and depth state and
 * picks a texture from the type name. DrawModelHardwareInstancing then uploads the matrices and
 * colors into two dynamic vertex buffers that grow as needed. It binds them as per-instance
 * streams next to each mesh part's own vertices and issues one instanced draw per effect pass. The
 * arrays, buffers and cursor fields stay on the instance and are reused across calls.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class ProjectileInstance
    {
        /// <summary>
        /// Each instance takes 64 bytes: four Vector4 rows at offsets 0, 16, 32 and 48, which is
        /// one Matrix. The shader reads these through BlendWeight usage indices 0 to 3.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration
        (
            new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0),
            new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 1),
            new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 2),
            new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 3)
        );

        /// <summary>
        /// This second instance stream carries one packed Color (4 bytes) per instance.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration
        (
            new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0)
        );


        /// <summary>
        /// firstObject is the first projectile of the requested type. Its model, bones, type name
        /// and texture are used for the whole batch.
        /// </summary>
        Projectile firstObject;
        Projectile currentObject; //used to cycle through objects and get proper data for each one
        public Game1 gridGame;
        /// <summary>
        /// Holds the number of matching projectiles, counted twice per draw call and reset to 0
        /// before each count.
        /// </summary>
        public int instanceCounter;

        /// <summary>
        /// Both arrays are resized every call to exactly the number of matching projectiles.
        /// Array.Resize creates them on the first call.
        /// </summary>
        Matrix[] instanceTransforms;
        Color[] colorArray;
        /// <summary>
        /// These buffers are kept between calls and replaced only when a batch needs more vertices
        /// than they hold.
        /// </summary>
        DynamicVertexBuffer instanceVertexBuffer;
        DynamicVertexBuffer instanceVertexBuffer2;

        /// <summary>
        /// The texture is chosen by projectile type. Some types share one: laserBolt1RedTrail uses
        /// laserBolt1Texture, plasmaBall uses artilleryBoltTexture, and wavePulse and wavePulse2
        /// both use wavePulseTexture.
        /// </summary>
        public Texture2D laserBolt1YellowTexture;
        public Texture2D laserBolt1PurpleTexture;
        public Texture2D laserBolt1BlueTexture;
        public Texture2D laserBolt1RedTexture;
        public Texture2D laserBolt1Texture;
        public Texture2D laserBolt1WhiteTexture;
        public Texture2D artilleryBoltTexture;
        public Texture2D wavePulseTexture;
        public Texture2D wavePulseTexture3;
        public Texture2D shockwavePartTexture;

        public Vector3 diffuseLight = new Vector3(1, 1, 1);
        public Vector3 ambientLight = new Vector3(.1f, .1f, .1f);

        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D texture, bool inReColor)
        {
            // Both lights are overwritten here before they are passed to the shader. The shader
            // therefore always receives black diffuse and full white ambient, whatever values were
            // stored earlier.
            diffuseLight = new Vector3(0, 0, 0);
            ambientLight = new Vector3(1, 1, 1);
            // With no instances there is nothing to upload or draw, so the buffers are left
            // untouched.
            if (instances.Length == 0)
                return;

            // The buffer only grows. For example, with capacity 8 and 12 instances it is disposed
            // and rebuilt with room for 12. A later batch of 5 reuses that buffer, and the draw
            // call asks for just 5 instances.
            if (instanceVertexBuffer == null ||
                instances.Length > instanceVertexBuffer.VertexCount) //checks to see if there are too many instance for the current buffer
            {
                if (instanceVertexBuffer != null) { instanceVertexBuffer.Dispose(); }
                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }


            // Discard lets the driver hand back fresh memory instead of waiting for the GPU to
            // finish with the previous frame's data.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            // The color buffer is sized on its own, but callers pass a color array the same length
            // as the matrix array.
            if (instanceVertexBuffer2 == null ||
                colorInstances.Length > instanceVertexBuffer2.VertexCount) //checks to see if there are too many instance for the current buffer
            {
                if (instanceVertexBuffer2 != null) { instanceVertexBuffer2.Dispose(); }
                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }
            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);


            //Loop through meshes instances of mesh, then parts of each mesh, and draw
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    // Stream 0 is the mesh's per-vertex data, with frequency 0. Streams 1 and 2
                    // use instance frequency 1, so they advance once per instance, giving each
                    // copy its own matrix and color.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                    new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                    new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                    new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                    );


                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    // ContentManager caches loaded assets by name, so after the first call this
                    // returns the same Effect object. Parameters set here persist on it between
                    // draws.
                    Effect effect2 = gridGame.Content.Load<Effect>("Effects\\ProjectileEffect");

                    effect2.CurrentTechnique = effect2.Techniques["HardwareInstancing"];
                    // World holds only the mesh's bone transform. Each projectile's placement
                    // comes from its instance matrix.
                    effect2.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect2.Parameters["View"].SetValue(view);
                    effect2.Parameters["Projection"].SetValue(projection);
                    effect2.Parameters["Texture"].SetValue(texture);
                    effect2.Parameters["isExhaust"].SetValue(false);
                    effect2.Parameters["Transparency"].SetValue(instanceAlpha);
                    effect2.Parameters["DiffuseLight"].SetValue(diffuseLight);
                    effect2.Parameters["AmbientLight"].SetValue(ambientLight);
                    effect2.Parameters["reColor"].SetValue(inReColor);

                    // SunPosition is set only when the visible system is found. Otherwise the
                    // effect keeps whatever sun position was set last.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                        effect2.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);


                    effect2.Parameters["wrapAround"].SetValue(false);
                    Vector2 moveTextureCoords = Vector2.Zero;
                    effect2.Parameters["moveTextureCoords"].SetValue(moveTextureCoords); //set these properties to prevent errors

                    foreach (EffectPass pass in effect2.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        // One call draws the mesh part instances.Length times, reading the bound
                        // index buffer from StartIndex.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives
                        (
                        PrimitiveType.TriangleList, 0, 0,
                        meshPart.NumVertices, meshPart.StartIndex,
                        meshPart.PrimitiveCount, instances.Length
                        );
                    }
                }
            }

        }


        /// <summary>
        /// Draws all projectiles in projectileList whose projectileType equals type, using the
        /// first such projectile's model and texture. The method returns without drawing if none
        /// match or that model is null.
        /// </summary>
        public virtual void DrawEveryInstanceOfProjectile(string type, List<Projectile> projectileList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool hasFirst = false;
            float projectileLife = 0;
            for (int i = 0; i < projectileList.Count; i++)
            {
                if (projectileList[i].projectileType == type)
                {
                    firstObject = projectileList[i];
                    hasFirst = true;
                    // Setting i to Count ends the search at the first match.
                    i = projectileList.Count;
                }
            } 
            if (!hasFirst)
                return;
            if (firstObject.objectModel == null)
                return;

            instanceCounter = 0; //initial number of instances
            for (int i = 0; i < projectileList.Count; i++) // count how many instanced of the given object there are in the game window
            {
                if (projectileList[i].projectileType == type)
                {
                    instanceCounter++;
                }
            }
            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);


            BlendState blendState = new BlendState();
            DepthStencilState depthStencilState = new DepthStencilState();
            // The bone transforms come only from the first projectile's model, since every
            // instance is drawn with that model.
            Matrix[] modelBones = new Matrix[firstObject.objectModel.Bones.Count];
            firstObject.objectModel.CopyAbsoluteBoneTransformsTo(modelBones);

            // This additive blend adds source × alpha onto what is already drawn, so overlapping
            // bolts brighten instead of hiding each other.
            blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.One;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.One;
            blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;
            depthStencilState = new DepthStencilState();
            // DepthRead tests against depth without writing to it. Bolts are hidden behind solid
            // objects, but they do not occlude one another.
            depthStencilState = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = depthStencilState;

            // Drones and these missile types are drawn as solid objects: opaque blending with
            // normal depth writes.
            if (type == "hangarDrone" || type == "repairDrone" || type == "assaultDrone" || type == "superMissileC" || type == "clusterMissileS1" || type == "superMissileF")
            {
                graphicsDevice.BlendState = BlendState.Opaque;
                depthStencilState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthStencilState;
            }

            bool useColors = false;

            instanceCounter = 0;
            for (int i = 0; i < projectileList.Count; i++)
            {
                // Fade progress stays at 0 for the first half of lifespan and then rises linearly
                // to 1. For example, with lifespan 2, currentLife 0.5 gives -0.5 (clamped to 0)
                // and currentLife 1.5 gives 0.5. The alpha used below is 1 minus this value.
                projectileLife = (projectileList[i].currentLife - (projectileList[i].lifespan / 2)) / (projectileList[i].lifespan / 2);
                float projectileAlpla = projectileList[i].objectAlpla;

                if (projectileLife < 0)
                    projectileLife = 0;
                if (projectileList[i].projectileType == type)
                {
                    currentObject = projectileList[i];
                    if (firstObject.objectModel != null)
                    {
                        bool blah = currentObject.drawTransparent;
                        if (currentObject.percentBuilt < 100)
                        {
                            currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100;
                        }
                        diffuseLight = currentObject.color;

                        Vector3 lightDirection = currentObject.position - currentObject.currentSystem.Sun.position;
                        lightDirection.Normalize();

                        ambientLight = currentObject.ambientColor * currentObject.ambientLightStrength;

                        // XNA applies these left to right. The per-axis displayShape stretch is
                        // applied in model space, then yaw/pitch/roll from directionRadians (Y, X,
                        // Z), then displaySize scaling, then translation to the projectile's
                        // position.
                        instanceTransforms[instanceCounter] =
                            Matrix.CreateScale(currentObject.displayShape) *
                            Matrix.CreateFromYawPitchRoll(currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) *
                            Matrix.CreateScale(currentObject.displaySize) *
                            Matrix.CreateTranslation(currentObject.position);

                        // If any projectile in the batch uses its own color, reColor is set to
                        // true for the whole batch's draw.
                        if (projectileList[i].usesProjectileColor)
                        {
                            useColors = true;
                            // color is stored on a 0–255 scale and divided down to the 0–1 floats
                            // this constructor takes. For example, (255, 128, 0) becomes about (1,
                            // 0.5, 0).
                            colorArray[instanceCounter] = new Color(
                                projectileList[i].color.X / 255,
                                projectileList[i].color.Y / 255, 
                                projectileList[i].color.Z / 255,
                                ((1 - projectileLife) * 1)); //fade projectile out over time

                            // Multiplying a Color by a float scales all four channels, so the
                            // color darkens as well as fading.
                            if (projectileList[i].objectAlpla != 1) 
                                colorArray[instanceCounter] *=  projectileList[i].objectAlpla;//fade out based on alpha
                        }
                        else if (projectileList[i].projectileType == "wavePulse" || projectileList[i].projectileType == "wavePulse2" || projectileList[i].projectileType == "wavePulse3")
                        {
                            // The pulse fades in 15 discrete steps rather than smoothly. For
                            // example, fade progress 0.3 gives 10.5, truncated to 10, times
                            // 0.06666 ≈ 0.667. That value is then scaled by
                            // projectileAlphaMultiplier.
                            float pulse = ((1 - projectileLife) * 15);
                            int num = (int)pulse;
                            float newpulse = (float)num * 0.06666f;
                            float newAlpha = newpulse;
                            newAlpha = newAlpha * projectileList[i].projectileAlphaMultiplier;
                            colorArray[instanceCounter] = new Color(255, 255, 255, newAlpha);
                        }
                        else if (type == "hangarDrone" || type == "repairDrone" || type == "assaultDrone" || type == "superMissileC" || type == "clusterMissileS1" ||type == "superMissileF")
                        {
                            // Solid types get a plain, fully opaque white instance color.
                            colorArray[instanceCounter] = new Color(
                                255,
                                255,
                                255,
                                255);
                        }
                        else
                        {
                            // Other types are white and follow the same linear fade as colored
                            // projectiles.
                            colorArray[instanceCounter] = new Color(
                                255,
                                255,
                                255,
                                ((1 - projectileLife) * 1)); //fade projectile out over time

                            if (projectileList[i].objectAlpla != 1)
                                colorArray[instanceCounter] *= projectileList[i].objectAlpla;//fade out based on alpha
                        }


                        instanceCounter++;
                    }
                }
            }

            float instanceAlpha = 1f;
            // The texture is picked from the first projectile's type name. Every instance in the
            // batch shares it.
            if (firstObject.projectileType == "laserBolt1Red")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, laserBolt1RedTexture, useColors);
            }
            else if (firstObject.projectileType == "laserBolt1")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, laserBolt1Texture, useColors);
            }
            else if (firstObject.projectileType == "laserBolt1Blue")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, laserBolt1BlueTexture, useColors);
            }
            else if (firstObject.projectileType == "laserBolt1Purple")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, laserBolt1PurpleTexture, useColors);
            }
            else if (firstObject.projectileType == "laserBolt1Yellow")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, laserBolt1YellowTexture, useColors);
            }
            else if (firstObject.projectileType == "artilleryBolt")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, artilleryBoltTexture, useColors);
            }
            else if (firstObject.projectileType == "laserBolt1RedTrail")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, laserBolt1Texture, useColors);
            }
            else if (firstObject.projectileType == "plasmaBall")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, artilleryBoltTexture, useColors);
            }
            else if (firstObject.projectileType == "wavePulse")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, wavePulseTexture, useColors);
            }
            else if (firstObject.projectileType == "wavePulse2")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, wavePulseTexture, useColors);
            }
            else if (firstObject.projectileType == "wavePulse3")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, wavePulseTexture3, useColors);
            }
            else if (firstObject.projectileType == "laserBoltWhite1")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, laserBolt1WhiteTexture, useColors);
            }
            else if (firstObject.projectileType == "shockwavePart")
            {
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, instanceAlpha, shockwavePartTexture, useColors);
            }
            else
                DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, 1f, ((BasicEffect)firstObject.objectModel.Meshes[0].Effects[0]).Texture, useColors);

        }

    }
}
