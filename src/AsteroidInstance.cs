/*
 * Draws every asteroid or scrap object of one type and variant with one hardware-instanced draw
 * call per mesh part and effect pass. DrawEveryInstanceOfAsteroid scans the shared object list for
 * matches on typeOfObject and id, picks the model for that variant and detail level, builds one
 * world matrix per match and looks up the owner's faction color. DrawModelHardwareInstancing then
 * streams those matrices into a dynamic vertex buffer beside the model's own vertices and renders
 * them with the instancing effect, which it loads on first use. gridGame must be set, because the
 * device, content, level and camera all come from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Keeps rendering state between calls: the transform array, the instance vertex buffer and the
    /// loaded effect are all reused by later draws.
    /// </summary>
    public class AsteroidInstance
    {
        //info about the first object instance in the list of same type of object
        private GameObject firstObject;
        //info about the current object instance used to draw each instance
        private GameObject currentObject;

        /// <summary>
        /// Loaded from content the first time a mesh part is drawn and kept for later calls.
        /// </summary>
        private Effect effect;
        /// <summary>
        /// Supplies the graphics device, content manager, current level and camera position to the
        /// instancing draw.
        /// </summary>
        public Game1 gridGame;

        /// <summary>
        /// Used twice per draw call: first as the number of matching objects, then reset and reused
        /// as the write index into instanceTransforms.
        /// </summary>
        public int instanceCounter;

        /// <summary>
        /// Passed to the shader on every draw; the recolored path sends ambientLight doubled, so
        /// 0.25 becomes 0.5.
        /// </summary>
        public Vector3 diffuseLight = new Vector3(1, 1, 1);
        public Vector3 ambientLight = new Vector3(.25f, .25f, .25f);
        //vertex structure information
        Matrix[] instanceTransforms;
        /// <summary>
        /// Grown on demand to hold the largest instance count seen so far and never shrunk.
        /// </summary>
        DynamicVertexBuffer instanceVertexBuffer;
        /// <summary>
        /// Each instance is one 4x4 world matrix, sent as four Vector4 rows at byte offsets
        /// 0/16/32/48. These use BlendWeight usage indices 0-3 so the shader can rebuild the matrix.
        /// </summary>
        static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration
            (
            new VertexElement(0, VertexElementFormat.Vector4,
                              VertexElementUsage.BlendWeight, 0),
            new VertexElement(16, VertexElementFormat.Vector4,
                              VertexElementUsage.BlendWeight, 1),
            new VertexElement(32, VertexElementFormat.Vector4,
                              VertexElementUsage.BlendWeight, 2),
            new VertexElement(48, VertexElementFormat.Vector4,
                              VertexElementUsage.BlendWeight, 3)
            );

        /// <summary>
        /// Asteroid textures: the first is used at detail level 0, the second at any other level.
        /// </summary>
        public Texture2D asteroidTexture1;
        public Texture2D asteroidTexture2;

        /// <summary>
        /// Low-detail asteroid models for variants 0 to 3; non-asteroid variants 4 to 7 also draw
        /// with these.
        /// </summary>
        public Model asteroidModel1;
        public Model asteroidModel2;
        public Model asteroidModel3;
        public Model asteroidModel4;

        /// <summary>
        /// Models used in place of the low-detail ones when intDetailLevel is not 0.
        /// </summary>
        public Model asteroidModel1High;
        public Model asteroidModel2High;
        public Model asteroidModel3High;
        public Model asteroidModel4High;

        /// <summary>
        /// Scrap textures for variants 0 to 3; variants 4 to 7 all use scrapTexture2.
        /// </summary>
        public Texture2D scrapTexture1;
        public Texture2D scrapTexture2;
        public Texture2D scrapTexture3;
        public Texture2D scrapTexture4;

        /// <summary>
        /// Scrap models for non-asteroid variants 0 to 3.
        /// </summary>
        public Model scrapModel1;
        public Model scrapModel2;
        public Model scrapModel3;
        public Model scrapModel4;
        
        /// <summary>
        /// Chosen on each call from type, variant and detail level; it is reset to null first, so a
        /// variant with no matching branch leaves it null.
        /// </summary>
        Model currentAsteroidModel;
        

        /// <summary>
        /// Renders instances.Length copies of every mesh part of the model, each placed by one
        /// matrix from instances. The mesh's own vertices are bound at stream 0 with frequency 0
        /// and the instance buffer at stream 1 with frequency 1, so the shader reads one matrix per
        /// drawn copy. An empty array returns before any GPU work.
        /// </summary>
        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Matrix view, Matrix projection, float instanceAlpha, Texture2D texture, bool reColor, Vector3 playerColor)
        {
            //If we haven't created our vertex buffer yet, or if our existing buffer
            //is too small to hold all of the instances we want to draw, allocate a
            //new buffer which is large enough.
            if (instances.Length == 0)
            {
                return;
            }
            // For example, drawing 50 and then 30 instances reuses the 50-slot buffer, while a
            // later call with 80 disposes it and creates an 80-slot one.
            if ((instanceVertexBuffer == null) ||
                (instances.Length > instanceVertexBuffer.VertexCount))
            {
                if (instanceVertexBuffer != null)
                {
                    instanceVertexBuffer.Dispose();
                }

                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration,
                                                          instances.Length, BufferUsage.WriteOnly);
            }

            //Transfer the latest instance transform matrices into the instanceVertexBuffer.
            instanceVertexBuffer.SetData(instances, 0, instances.Length,
                                         SetDataOptions.Discard);

            //Render the scene using the instancing shader.
            foreach (ModelMesh mesh in model.Meshes)
            {
                // Every part shares the same instance data; for each part the buffers, indices and
                // effect parameters are set again before drawing.
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    //Tell the GPU to read from both the model vertex buffer plus our
                    //instanceVertexBuffer.
                    gridGame.GraphicsDevice.SetVertexBuffers
                    (
                        new VertexBufferBinding(meshPart.VertexBuffer,
                                                meshPart.VertexOffset, 0),
                        new VertexBufferBinding(instanceVertexBuffer, 0, 1)
                    );

                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    //Set up the instance rendering effect.
                    if (effect == null)
                    {
                        effect = gridGame.Content.Load<Effect>("Effects\\InstancedModelAsteroids");
                    }

                    effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];

                    // World carries only the mesh's bone transform; each copy's placement comes
                    // from the per-instance matrix stream.
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    effect.Parameters["Texture"].SetValue(texture);
                    effect.Parameters["reColor"].SetValue(false);
                    effect.Parameters["playerColor"].SetValue(playerColor);
                    // Fog and sun come from the solar system currently shown. Fog is only
                    // updated when a visible system is found.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        effect.Parameters["FogColor"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].systemFogColor);
                        effect.Parameters["FogStrength"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].systemFogStrength);
                    }
                    effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    effect.Parameters["DiffuseLight"].SetValue(diffuseLight);
                    // Like fog, SunPosition keeps its previous value when no visible system is
                    // found.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        effect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);
                    }
                    effect.Parameters["CameraPosition"].SetValue(gridGame.cameraPosition);

                    // reColor picks the material set: plain asteroids get materialPower 0.00025
                    // and the base ambient light, while recolored scrap gets 0.0011 and twice the
                    // ambient light.
                    if (!reColor)
                    {
                        effect.Parameters["materialPower"].SetValue(.00025f);
                        effect.Parameters["AmbientLight"].SetValue(ambientLight);
                        effect.Parameters["fogColor"].SetValue(new Vector3(.2f, .15f, .1f));   //fog color orange
                        effect.Parameters["fogColor"].SetValue(new Vector3(.375f, .35f, .325f));   //fog color gray
                    }
                    else
                    {
                        effect.Parameters["materialPower"].SetValue(.0011f);
                        effect.Parameters["AmbientLight"].SetValue(ambientLight * 2.0f);
                        effect.Parameters["fogColor"].SetValue(new Vector3(.8f, .75f, .5f));   //fog color orange
                        effect.Parameters["fogColor"].SetValue(new Vector3(.8f, .75f, .65f));   //fog color gray
                    }

                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        // Draws meshPart.PrimitiveCount triangles once for each of the
                        // instances.Length matrices, in one call per pass.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(PrimitiveType.TriangleList, 0, 0, meshPart.NumVertices, meshPart.StartIndex, meshPart.PrimitiveCount, instances.Length);
                    }
                }
            }
        }
        

        /// <summary>
        /// Draws every object in asteroidList whose typeOfObject equals type and whose id equals
        /// intType. The asteroid type chooses among four variants by detail level; any other type
        /// maps variants 0 to 3 to scrap models and 4 to 7 to the low-detail asteroid models.
        /// Returns without drawing when nothing matches. The first match supplies the owner that
        /// sets the faction color.
        /// </summary>
        public virtual void DrawEveryInstanceOfAsteroid(string type, int intType, int intDetailLevel, List<GameObject> asteroidList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool firstObjectFound = false;

            for (int i = 0; i < asteroidList.Count; i++)
            {
                // Only the first match is kept in firstObject; its owner later decides the color.
                if (asteroidList[i].typeOfObject == type && asteroidList[i].id == intType)
                {
                    firstObject = asteroidList[i];
                    firstObjectFound = true;
                    //ugly break statement from playing hard to get with for loops
                    i = asteroidList.Count;
                }
            }

            if (!firstObjectFound)
            {
                return;
            }
               
            currentAsteroidModel = null;
            if (type == "asteroid")
            {
                if (intDetailLevel == 0)
                {
                    if (intType == 0)
                    {
                        currentAsteroidModel = asteroidModel1;
                    }
                    else if (intType == 1)
                    {
                        currentAsteroidModel = asteroidModel2;
                    }
                    else if (intType == 2)
                    {
                        currentAsteroidModel = asteroidModel3;
                    }
                    else if (intType == 3)
                    {
                        currentAsteroidModel = asteroidModel4;
                    }
                }
                else
                {
                    if (intType == 0)
                    {
                        currentAsteroidModel = asteroidModel1High;
                    }
                    else if (intType == 1)
                    {
                        currentAsteroidModel = asteroidModel2High;
                    }
                    else if (intType == 2)
                    {
                        currentAsteroidModel = asteroidModel3High;
                    }
                    else if (intType == 3)
                    {
                        currentAsteroidModel = asteroidModel4High;
                    }
                }
            }
            else
            {
                if (intType == 0)
                {
                    currentAsteroidModel = scrapModel1;
                }
                else if (intType == 1)
                {
                    currentAsteroidModel = scrapModel2;
                }
                else if (intType == 2)
                {
                    currentAsteroidModel = scrapModel3;
                }
                else if (intType == 3)
                {
                    currentAsteroidModel = scrapModel4;
                }
                else if (intType == 4)
                {
                    currentAsteroidModel = asteroidModel1;
                }
                else if (intType == 5)
                {
                    currentAsteroidModel = asteroidModel2;
                }
                else if (intType == 6)
                {
                    currentAsteroidModel = asteroidModel3;
                }
                else if (intType == 7)
                {
                    currentAsteroidModel = asteroidModel4;
                }
            }

            

            instanceCounter = 0;
            //count how many instances there are of this type
            for (int i = 0; i < asteroidList.Count; i++)
            {
                if (asteroidList[i].typeOfObject == type && asteroidList[i].id == intType)
                {
                    instanceCounter++;
                }
            }


            // A separate counting pass sizes the array exactly, so 12 matches give a 12-element
            // array; Array.Resize also creates the array when it is still null.
            Array.Resize(ref instanceTransforms, instanceCounter);

            BlendState bs = new BlendState();
            DepthStencilState ds = new DepthStencilState();

            Matrix[] modelBones = new Matrix[currentAsteroidModel.Bones.Count];
            // The absolute bone transforms give each mesh's offset within the model and become the
            // World value sent to the instancing shader.
            currentAsteroidModel.CopyAbsoluteBoneTransformsTo(modelBones);
            ds = new DepthStencilState();
            // Default depth testing and opaque blending are set for the whole batch, so instances
            // are depth-tested against the scene without blending.
            ds = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = ds;

            graphicsDevice.BlendState = BlendState.Opaque;

            // Restarts at zero so the second pass fills instanceTransforms from index 0 in list
            // order.
            instanceCounter = 0;

            //go through each item in the asteroid list and create an instance transform for it
            for (int i = 0; i < asteroidList.Count; i++)
            {
                if (asteroidList[i].typeOfObject == type && asteroidList[i].id == intType)
                {
                    currentObject = asteroidList[i];

                    if (currentAsteroidModel != null)
                    {
                        //the object is being built so draw it see through
                        if (currentObject.percentBuilt < 100)
                        {
                            // For example, percentBuilt 40 gives an alpha of 0.4; fully built
                            // objects keep their previous value.
                            currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100.0f;
                        }

                        Vector3 directionOfMovement;
                        directionOfMovement = currentObject.position - currentObject.currentSystem.Sun.position;
                        directionOfMovement.Normalize();

                        // Transforms apply left to right: uniform scale, then warpOffset in the
                        // local frame so it turns with the object, then rotation with
                        // directionRadians.Y as yaw, X as pitch and Z as roll, then the world
                        // position. With size 2, buildingScale 1 and warpScale 0.5 the mesh is
                        // drawn at scale 1.
                        instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.size * currentObject.buildingScale * currentObject.warpScale) *
                            Matrix.CreateTranslation(currentObject.warpOffset) *
                                                              Matrix.CreateFromYawPitchRoll(currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) *
                                                              Matrix.CreateTranslation(currentObject.position);

                        instanceCounter++;
                    }
                }
            }

            // Green is the fallback when no player's factionName matches the owner.
            Vector3 color = new Vector3(0, 1, 0);

            for (int i = 0; i < game.level1.players.Count; i++)
            {
                // If several players match, the last one in the list sets the color.
                if (game.level1.players[i].factionName == firstObject.owner)
                {
                    // Byte channels are scaled to the 0 to 1 range, so a red of 255 becomes 1.0
                    // and 128 about 0.502.
                    color = new Vector3(game.level1.players[i].color.R / 255.0f, game.level1.players[i].color.G / 255.0f, game.level1.players[i].color.B / 255.0f);
                }
            }

            // Texture and reColor depend on type: asteroids use texture1 at detail 0 and texture2
            // otherwise, with reColor false; scrap variants 0 to 3 use their own scrap texture and
            // 4 to 7 all use scrapTexture2, with reColor true. Transparency is 1.0 in every case.
            if (type == "asteroid")
            {
                if (intDetailLevel == 0)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, asteroidTexture1, false, color);
                }
                else
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, asteroidTexture2, false, color);
                }
            }
            else
            {
                if (intType == 0)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, scrapTexture1, true, color);
                }
                else if (intType == 1)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, scrapTexture2, true, color);
                }
                else if (intType == 2)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, scrapTexture3, true, color);
                }
                else if (intType == 3)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, scrapTexture4, true, color);
                }
                else if (intType == 4)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, scrapTexture2, true, color);
                }
                else if (intType == 5)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, scrapTexture2, true, color);
                }
                else if (intType == 6)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, scrapTexture2, true, color);
                }
                else if (intType == 7)
                {
                    DrawModelHardwareInstancing(currentAsteroidModel, modelBones, instanceTransforms, View, Projection, 1.0f, scrapTexture2, true, color);
                }
            }
        }

    }
}
