/*
 * Decides how models are drawn and whether objects count as on screen: it draws a model with
 * hardware instancing, picks a per-faction replacement colour, and sets screen positions and
 * visibility flags on game objects. DrawModelHardwareInstancing copies the per-instance matrices
 * and colours into two dynamic vertex buffers kept on this instance. It binds them next to each
 * mesh part's own geometry, fills the shared effect's parameters and issues one instanced draw per
 * pass. SetVisibility projects objects into the viewport and writes screenPosition, visible and
 * healthBarVisible back onto them. Lighting fields, the texture cache name and the vertex
 * declarations are shared with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class ObjectInstance
    {
        /// <summary>
        /// Set by SetVisibility to the first object in the id list that exists and has the
        /// requested type; it stays as it was when no such object is found.
        /// </summary>
        private GameObject firstObject;
        /// <summary>
        /// Scratch reference reused by SetVisibility for the object being processed; after a call
        /// it still points at the last object handled.
        /// </summary>
        private GameObject currentObject;
        public Model currentModel;
        public Model currentModelGlass;
        public Effect effect;
        public Game1 gridGame;
        public int instanceCounter = 0;
        private Microsoft.Xna.Framework.Matrix[] instanceTransforms;
        private Microsoft.Xna.Framework.Color[] colorArray;
        /// <summary>
        /// Per-instance matrix stream; it is recreated only when a call needs more room than it
        /// has, so it never shrinks.
        /// </summary>
        private DynamicVertexBuffer instanceVertexBuffer;
        /// <summary>
        /// Per-instance colour stream, sized and reused on the same rule as the matrix buffer.
        /// </summary>
        private DynamicVertexBuffer instanceVertexBuffer2;
        public Texture2D unionTexture;
        public Texture2D unionTextureGlass;
        public Texture2D unionTextureSmall;
        public Texture2D unionTextureSmallGlass;
        public Texture2D fighterTexture;
        public Texture2D fighterTextureGlass;
        public Texture2D frigateTexture;
        public Texture2D frigateTextureGlass;
        public Texture2D cruiserTexture;
        public Texture2D empireTexture;
        public Texture2D buildingTextureGlass;
        public Texture2D buildingTextureGlassEdges;
        public Texture2D shieldTexture;
        public Model fighterShieldModel;
        public Texture2D fighterShieldTexture = null;
        public Model baseLevel1Model;
        public Model baseLevel2Model;
        public Model baseLevel3Model;
        public Model fleetImmunityModel;
        public Model fleetMCSModel;
        public Model fleetSegmentModel;
        public Model fighterModel;

        /// <summary>
        /// Draws every instance of the model in one instanced call per mesh part and effect pass.
        /// The matrices and colours go to the GPU first; then each part is drawn with its own
        /// geometry plus the two per-instance streams. The caller passes the texture and lighting
        /// choices; fog and sun come from the visible solar system.
        /// </summary>
        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D texture, string inTextureName, bool reColor, Vector3 playerColor, string mName, bool useSpecular, bool isExpanded)
        {
            // This runs before the empty check, so the ambientLight field gains 0.15 per channel
            // on every call, even when nothing is drawn.
            ambientLight += GetAmbientLight(mName);

            // With no instances the method returns before any buffer is created or filled.
            if (instances.Length == 0)
                return;

            // A buffer is only replaced when it is too small. For example, a 40-slot buffer serves
            // a later call with 25 instances, and only a call with 41 or more replaces it.
            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null) 
                    instanceVertexBuffer.Dispose();

                // The new buffer holds exactly instances.Length entries, so the next growth
                // happens as soon as any later call exceeds that count.
                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }

            // Discard tells the driver the old contents are not needed, so this frame's data can
            // be written without waiting on earlier draws that still use the buffer.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            // The colour buffer is checked and grown separately, because its length comes from
            // colorInstances rather than from instances.
            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                    instanceVertexBuffer2.Dispose();

                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);

            // Every mesh part is drawn with the same two instance buffers; only its geometry,
            // index buffer and bone transform change.
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    // The last argument of each binding is the instance frequency. The mesh
                    // geometry (0) advances per vertex, while the matrix and colour streams (1)
                    // advance once per instance. So instance n reads matrix n and colour n.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                        new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                        new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                        new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                    );

                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    // The effect is loaded on first use and then kept in the field, so every later
                    // call and every mesh part reuses the same Effect object.
                    if (effect == null)
                    {
                        effect = gridGame.Content.Load<Effect>("Effects\\InstancedModel");
                    }

                    effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];
                    effect.Parameters["isExpanded"].SetValue(isExpanded);
                    effect.Parameters["expandAmount"].SetValue(expandAmount);
                    // The world matrix comes from the bone this mesh hangs from, so modelBones is
                    // indexed by bone index, not by mesh order.
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);

                    // The texture parameter is only rebound when the name changes. Because the
                    // effect is shared, a repeated name relies on the parameter still holding the
                    // earlier texture. The name "null" forces a rebind every time.
                    if (inTextureName == "null" || inTextureName != lastTextureLoaded)
                        effect.Parameters["Texture"].SetValue(texture);

                    lastTextureLoaded = inTextureName;

                    effect.Parameters["reColor"].SetValue(reColor);
                    effect.Parameters["playerColor"].SetValue(playerColor);
                    // Fog colour and strength index solarSystems with the lookup result, which can
                    // be -1; they and the sun position below are skipped in that case.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        effect.Parameters["FogColor"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].systemFogColor);
                        effect.Parameters["FogStrength"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].systemFogStrength);
                    }
                    effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    // Diffuse light adds the fixed 0.15 grey on top of the diffuseLight field.
                    // AmbientLight gets the accumulated field from the top of the method.
                    effect.Parameters["DiffuseLight"].SetValue(diffuseLight + GetAmbientLight(mName));
                    effect.Parameters["AmbientLight"].SetValue(ambientLight);

                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                        effect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);

                    // Specular highlights are either fully on (1) or off (0); there is no value in
                    // between.
                    if (useSpecular)
                    {
                        effect.Parameters["SpecularIntensity"].SetValue(1);
                    }
                    else
                    {
                        effect.Parameters["SpecularIntensity"].SetValue(0);
                    }

                    // This points from the look-at point back toward the camera. If the two
                    // positions are equal, the difference is zero and normalising it does not give
                    // a unit vector.
                    Vector3 cameraDirection = gridGame.cameraPosition - gridGame.lookAtPoint;
                    cameraDirection.Normalize();
                    effect.Parameters["CameraDirection"].SetValue(cameraDirection);

                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        // Base vertex and minimum index are 0 because the mesh part's VertexOffset
                        // is already applied in the vertex buffer binding. The instance count
                        // instances.Length sets how many matrix and colour entries are read.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                            PrimitiveType.TriangleList, 
                            0, 
                            0, 
                            meshPart.NumVertices,
                            meshPart.StartIndex, 
                            meshPart.PrimitiveCount, 
                            instances.Length
                        );
                    }
                }
            }
        }

        /// <summary>
        /// The name is ignored; every model gets the same dim grey of 0.15 on each channel.
        /// </summary>
        public Vector3 GetAmbientLight(string mName)
        {
            Vector3 returnV = new Vector3(0.15f, 0.15f, 0.15f);

            return returnV;
        }

        /// <summary>
        /// Returns the team colour as a Vector3 with channels on the 0–255 scale, not 0–1. Neutral
        /// objects get grey, the player gets the player setting, teammates of the player get the
        /// ally setting and everyone else gets the enemy setting. A setting string not in the list
        /// leaves white, giving (255, 255, 255).
        /// </summary>
        public Vector3 GetReplacementColorV(Game1 game, PlayerData inPData)
        {
            Color repColor = Color.White;

            Vector3 replacementColor = new Vector3(255, 255, 255);

            // Neutral returns at once with mid grey (128, 128, 128) and ignores all colour
            // settings.
            if (inPData.factionName == "neutral")
            {
                replacementColor = new Vector3(128, 128, 128);
                return replacementColor;
            }

            if (inPData.factionName == "player")
            {
                // Some names map to nearby shades: "Orange" becomes OrangeRed (255, 69, 0),
                // "Purple" becomes Indigo (75, 0, 130) and "Pink" becomes HotPink.
                if (game.gameSettings.colorReplacementPlayer == "Red")
                {
                    repColor = Color.Red;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Blue")
                {
                    repColor = Color.Blue;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Yellow")
                {
                    repColor = Color.Yellow;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Green")
                {
                    repColor = Color.Green;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Orange")
                {
                    repColor = Color.OrangeRed;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Purple")
                {
                    repColor = Color.Indigo;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Cyan")
                {
                    repColor = Color.Cyan;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Pink")
                {
                    repColor = Color.HotPink;
                }
            }
            else
            {
                bool foundPlayer = false;

                // A faction is an ally when any entry with factionName "player" shares its team.
                // Team 0 never matches, so a team-0 faction always falls to the enemy colour. The
                // loop scans every player even after a match, which does not change the result.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == "player" && game.level1.players[i].team == inPData.team && inPData.team != 0)
                    {
                        foundPlayer = true;
                    }
                }

                if (foundPlayer)
                {
                    if (game.gameSettings.colorReplacementAlly == "Red")
                    {
                        repColor = Color.Red;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Blue")
                    {
                        repColor = Color.Blue;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Yellow")
                    {
                        repColor = Color.Yellow;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Green")
                    {
                        repColor = Color.Green;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Orange")
                    {
                        repColor = Color.OrangeRed;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Purple")
                    {
                        repColor = Color.Indigo;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Cyan")
                    {
                        repColor = Color.Cyan;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Pink")
                    {
                        repColor = Color.HotPink;
                    }
                }
                else
                {
                    // The enemy colour applies to every non-player, non-neutral faction without an
                    // allied player, including those on team 0.
                    if (game.gameSettings.colorReplacementEnemy == "Red")
                    {
                        repColor = Color.Red;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Blue")
                    {
                        repColor = Color.Blue;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Yellow")
                    {
                        repColor = Color.Yellow;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Green")
                    {
                        repColor = Color.Green;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Orange")
                    {
                        repColor = Color.OrangeRed;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Purple")
                    {
                        repColor = Color.Indigo;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Cyan")
                    {
                        repColor = Color.Cyan;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Pink")
                    {
                        repColor = Color.HotPink;
                    }
                }
            }

            // The channels of the chosen Color are copied unscaled, so Red gives (255, 0, 0).
            replacementColor = new Vector3(repColor.R, repColor.G, repColor.B);

            return replacementColor;
        }

        /// <summary>
        /// Two passes over idList. The first finds one object of objectInfo.type and stops early if
        /// there is none. The second projects every matching object, or the selection objects of
        /// grouped ones, into the viewport and stores its screen position and visibility. Ids that
        /// no longer resolve to an active object are skipped.
        /// </summary>
        public void SetVisibility(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool foundFirstObject = false;

            // FindObjectWithIndex returns -1 for ids with no active object; those ids and objects
            // of other types are passed over.
            for (int i = 0; i < idList.Count; i++)
            {
                int firstIndex = game.FindObjectWithIndex(idList[i]);

                if (firstIndex != -1 && game.ActiveObjects[firstIndex].typeOfObject == objectInfo.type)
                {
                    firstObject = game.ActiveObjects[firstIndex];
                    foundFirstObject = true;
                    // Setting i to the list length ends the loop after the first match, so
                    // firstObject is the earliest matching id.
                    i = idList.Count;
                }
            }

            // If no id matches the type, no object has its visibility or screen position updated.
            if (!foundFirstObject)
                return;

            for (int i = 0; i < idList.Count; i++)
            {
                int firstIndex = game.FindObjectWithIndex(idList[i]);

                if (firstIndex != -1 && game.ActiveObjects[firstIndex].typeOfObject == objectInfo.type)
                {
                    if (!game.ActiveObjects[firstIndex].isInGroup)
                    {
                        //Initialize instance information
                        currentObject = game.ActiveObjects[firstIndex];
                        Vector3 projectedPosition;
                        // Groups are placed by visiblePosition, all other objects by position.
                        // Both add warpOffset.
                        if (currentObject.isGroup)
                        {
                            // Only the origin is projected. Scale and rotation leave the origin at
                            // zero, so the screen point is the translation (position plus
                            // warpOffset) seen through View and Projection.
                            projectedPosition = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, 
                            Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * 
                            currentObject.currentRotMatrix * 
                            Matrix.CreateTranslation(new Vector3(currentObject.visiblePosition.X, currentObject.visiblePosition.Y, currentObject.visiblePosition.Z) + currentObject.warpOffset));

                        }
                        else
                        {
                            projectedPosition = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, 
                            Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * 
                            currentObject.currentRotMatrix * 
                            Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z) + currentObject.warpOffset));
                        }
                        float screenPosX = projectedPosition.X;
                        float screenPosY = projectedPosition.Y;

                        currentObject.screenPosition.X = screenPosX;
                        currentObject.screenPosition.Y = screenPosY;

                        // The bounds are strict, so a point exactly on the viewport edge counts as
                        // off screen. Only screen X and Y are tested.
                        if (currentObject.screenPosition.X > 0 && currentObject.screenPosition.X < graphicsDevice.Viewport.Width && currentObject.screenPosition.Y > 0 && currentObject.screenPosition.Y < graphicsDevice.Viewport.Height)
                        {
                            currentObject.visible = true;
                        }
                        else
                        {
                           currentObject.visible = false;

                           // An off-screen building is still visible if any of its building nodes
                           // projects inside the viewport. The building's own screenPosition keeps
                           // the off-screen value.
                           if (currentObject.isBuilding)
                           {
                               // This cast requires every object flagged isBuilding to be a
                               // BuildingModule; any other type would throw here.
                               BuildingModule currentBase = (BuildingModule)currentObject;

                               for (int bNodes = 0; bNodes < currentBase.buildingNodes.Count; bNodes++)
                               {
                                   Vector3 nodeProject = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, 
                                   Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * 
                                   currentObject.currentRotMatrix * 
                                   Matrix.CreateTranslation(new Vector3(currentBase.buildingNodes[bNodes].position.X, currentBase.buildingNodes[bNodes].position.Y, currentBase.buildingNodes[bNodes].position.Z) + currentObject.warpOffset));

                                   if (nodeProject.X > 0 && nodeProject.X < graphicsDevice.Viewport.Width && nodeProject.Y > 0 && nodeProject.Y < graphicsDevice.Viewport.Height)
                                   {
                                       currentObject.visible = true;
                                   }
                               }
                           }
                        }

                        // The health bar follows the visibility result, including the
                        // building-node case.
                        currentObject.healthBarVisible = currentObject.visible;
                    }
                    else
                    {
                        // For objects flagged isInGroup, each entry in their selectionObjects is
                        // placed and tested on its own, using its position and warpOffset.
                        for (int subObs = 0; subObs < game.ActiveObjects[firstIndex].selectionObjects.Count; subObs++)
                        {
                            //Initialize instance information
                            currentObject = game.ActiveObjects[firstIndex].selectionObjects[subObs];

                            Vector3 projectedPosition = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, 
                            Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * 
                            currentObject.currentRotMatrix * 
                            Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z) + currentObject.warpOffset));
                            
                            float screenPosX = projectedPosition.X;
                            float screenPosY = projectedPosition.Y;

                            currentObject.screenPosition.X = screenPosX;
                            currentObject.screenPosition.Y = screenPosY;

                            if (currentObject.screenPosition.X > 0 && currentObject.screenPosition.X < graphicsDevice.Viewport.Width && currentObject.screenPosition.Y > 0 && currentObject.screenPosition.Y < graphicsDevice.Viewport.Height)
                            {
                                currentObject.visible = true;
                            }
                            else
                            {
                                currentObject.visible = false;
                                
                            }

                            // Planets are marked visible even when their projected point falls
                            // outside the viewport; their stored screenPosition still holds the
                            // projected value.
                            if (currentObject.typeOfObject == "planet")
                            {
                                currentObject.visible = true;
                            }

                            currentObject.healthBarVisible = currentObject.visible;
                        }
                    }
                }
            }
        }
    }
}
