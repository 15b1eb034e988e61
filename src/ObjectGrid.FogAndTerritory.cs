/*
 * Works out which faction owns each grid cell of the visible solar system and draws the grid, the
 * asteroid density and the fog of war as hardware-instanced box models. UpdateTerritory clears all
 * ownership whenever territoryChangeTimer is positive. It then collects the quad-tree leaves that
 * touch the influence spheres of celestial bodies and battle markers, and gives each collected
 * container to the owner of the nearest source whose sphere contains it. Each draw method rebuilds
 * a list of per-instance world matrices and a matching list of colors, copies them into the shared
 * instanceTransforms and colorArray arrays, and hands those to an instanced draw call.
 * DrawModelHardwareInstancingGrid streams those arrays to the GPU through two grow-only dynamic
 * vertex buffers. The grid, asteroid and fog passes also rewrite each visible container's Y
 * coordinate from activeLevel and set the device blend and depth states, so the order of calls
 * affects what later draws inherit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class ObjectGrid
    {
        /// <summary>
        /// Recomputes territory only when the visible system index resolves to an entry that is a
        /// real solar system and territoryChangeTimer is above zero. The timer is set back to 0
        /// here, so each positive timer value triggers exactly one rebuild.
        /// </summary>
        public void UpdateTerritory(Game1 game)
        {
            // FindSolarSystemWithIndex returns -1 when the visible system is not found, and that
            // case is skipped before any indexing.
            int sourceSolarSystem = game.FindSolarSystemWithIndex(game.level1.visibleSystem);
            if (sourceSolarSystem != -1)
            {
                if (game.level1.solarSystems[sourceSolarSystem].isSolarSystem)
                {
                    SolarSystem ss = game.level1.solarSystems[sourceSolarSystem];

                    bool needsReset = false;
                    if (this.territoryChangeTimer > 0)
                    {
                        needsReset = true;
                        this.territoryChangeTimer = 0f;
                    }
                    if (needsReset)
                    {
                        // Every player's territory list and every container's owner are wiped
                        // first, so cells that are no longer inside any influence sphere end up
                        // unowned instead of keeping a stale owner.
                        int t = 0;
                        for (t = 0; t < this.gridGame.level1.players.Count; t++)
                        {
                            this.gridGame.level1.players[t].territory.Clear();
                        }
                        for (t = 0; t < this.objectContainers.Count; t++)
                        {
                            this.objectContainers[t].territoryOwner = "";
                            this.objectContainers[t].hasTerritoryOwner = false;
                        }

                        // foundList (quad-tree nodes) and foundContainers (grid containers) are
                        // filled in lockstep, so index i in one always matches index i in the
                        // other. The assignment loop relies on that pairing when it writes
                        // foundList[i].owner.
                        List<ObjectGridQuadTree> foundList = new List<ObjectGridQuadTree>();
                        List<ObjectGridContainer> foundContainers = new List<ObjectGridContainer>();
                        
                        
                        if (ss.isSolarSystem)
                        {
                            // Clears the owner stored on the quad-tree nodes before new owners are
                            // written through foundList below.
                            gridQuadTree.ResetOwners();
                            for (int i=0; i<ss.celestialBodies.Count; i++)
                            {
                                // Queries the quad tree for nodes that meet the body's influence
                                // sphere. Each node's leafContainerIndex is its index into
                                // objectContainers, or -1 when it has no leaf container.
                                List<ObjectGridQuadTree> found0 = gridQuadTree.FindContainersInRangeCircleTerritory(new BoundingSphere(ss.celestialBodies[i].position, ss.celestialBodies[i].influenceRadius));
                                // New hits for this source are buffered and merged only after the
                                // loop. Because of that, the duplicate test below compares against
                                // containers from earlier sources only.
                                List<ObjectGridContainer> foundContainers0 = new List<ObjectGridContainer>();
                                for (int d = 0; d < found0.Count; d++)
                                {
                                    bool skipped = false;
                                    // Linear search for a container already collected with the
                                    // same leafID. Setting j to Count ends the loop early once a
                                    // match is found.
                                    for (int j = 0; j < foundContainers.Count; j++)
                                    {
                                        if (foundContainers[j].leafID == found0[d].leafContainerIndex)
                                        {
                                            skipped = true;
                                            j = foundContainers.Count;
                                        }
                                    }
                                    // Accepts a node only if it is not a duplicate, has a leaf
                                    // index, that index is inside objectContainers, and the slot
                                    // is not null. Any other node is dropped, and nothing is added
                                    // to either parallel list for it.
                                    if (!skipped && found0[d].leafContainerIndex != -1 && found0[d].leafContainerIndex < objectContainers.Count && objectContainers[found0[d].leafContainerIndex] != null)
                                    {
                                        foundContainers0.Add(objectContainers[found0[d].leafContainerIndex]);
                                        foundList.Add(found0[d]);
                                    }
                                }
                                for (int d = 0; d < foundContainers0.Count; d++)
                                {
                                    foundContainers.Add(foundContainers0[d]);
                                }
                            }
                            // Battle markers that are flagged and non-null add their own influence
                            // spheres, using the same collect-and-merge steps as celestial bodies.
                            for (int i = 0; i < ss.battleEvents.Count; i++)
                            {                                
                                if (ss.battleEvents[i].isBattleMarker && ss.battleEvents[i].battleMarker != null)
                                {
                                    List<ObjectGridQuadTree> found0 = gridQuadTree.FindContainersInRangeCircleTerritory(new BoundingSphere(ss.battleEvents[i].battleMarker.position, ss.battleEvents[i].battleMarker.influenceRadius));
                                    List<ObjectGridContainer> foundContainers0 = new List<ObjectGridContainer>();
                                    for (int d = 0; d < found0.Count; d++)
                                    {
                                        bool skipped = false;
                                        for (int j = 0; j < foundContainers.Count; j++)
                                        {
                                            if (foundContainers[j].leafID == found0[d].leafContainerIndex)
                                            {
                                                skipped = true;
                                                j = foundContainers.Count;
                                            }
                                        }
                                        if (!skipped && found0[d].leafContainerIndex != -1 && found0[d].leafContainerIndex < objectContainers.Count && objectContainers[found0[d].leafContainerIndex] != null)
                                        {
                                            foundContainers0.Add(objectContainers[found0[d].leafContainerIndex]);
                                            foundList.Add(found0[d]);
                                        }
                                    }
                                    for (int d = 0; d < foundContainers0.Count; d++)
                                    {
                                        foundContainers.Add(foundContainers0[d]);
                                    }
                                }
                            }


                            // For each collected container, picks the source nearest to the
                            // container's centre among those whose radius strictly exceeds that
                            // distance. Example: a container 300 from a planet with radius 500 and
                            // 200 from a marker with radius 250 goes to the marker. A container
                            // that only touched a sphere at its edge can have no match and stays
                            // unowned.
                            for (int i = 0; i < foundContainers.Count; i++)
                            {
                                GameObject bestMatch = null;
                                // -1 marks "no candidate yet", so the first in-range source is
                                // always taken.
                                float bestDistance = -1f;
                                for (int j = 0; j < ss.celestialBodies.Count; j++)
                                {
                                    float testDistance = Vector3.Distance(foundContainers[i].position, ss.celestialBodies[j].position);
                                    if (testDistance < ss.celestialBodies[j].influenceRadius)
                                    {
                                        if (bestDistance == -1f || testDistance < bestDistance)
                                        {
                                            bestDistance = testDistance;
                                            bestMatch = ss.celestialBodies[j];
                                        }
                                    }
                                }

                                for (int j = 0; j < ss.battleEvents.Count; j++)
                                {
                                    if (ss.battleEvents[j].isBattleMarker && ss.battleEvents[j].battleMarker != null)
                                    {
                                        float testDistance = Vector3.Distance(foundContainers[i].position, ss.battleEvents[j].battleMarker.position);
                                        if (testDistance < ss.battleEvents[j].battleMarker.influenceRadius)
                                        {
                                            // Multiplying by 1f leaves the distance unchanged, so
                                            // markers compete on plain distance. Because a marker
                                            // must be strictly closer, an exact tie stays with the
                                            // celestial body, and among bodies the earlier index
                                            // wins.
                                            if (bestDistance == -1f || testDistance * 1f < bestDistance)
                                            {
                                                bestDistance = testDistance * 1f;
                                                bestMatch = ss.battleEvents[j].battleMarker;
                                            }
                                        }
                                    }
                                }
                                if (bestMatch != null)
                                {
                                    // Ownership is applied only through a player whose factionName
                                    // equals the source's owner string. If no player matches, the
                                    // container stays unowned; if several match, each adds it to
                                    // its territory list.
                                    for (int j = 0; j < gridGame.level1.players.Count; j++)
                                    {
                                        if (gridGame.level1.players[j].factionName == bestMatch.owner)
                                        {
                                            gridGame.level1.players[j].territory.Add(foundContainers[i]);
                                            foundContainers[i].hasTerritoryOwner = true;
                                            foundContainers[i].territoryOwner = bestMatch.owner;
                                            foundList[i].owner = bestMatch.owner;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    
                }
            }
        }
        
        /// <summary>
        /// Registers the object through AddID and removes its id from the source container's
        /// gameObjectIDs. With extraIndex at -1, the id is removed only when AddID returns true;
        /// otherwise it is removed whatever AddID returns.
        /// </summary>
        public void MoveObject(int sourceContainerIndex, ObjectGrid destinationGrid, GameObject objectToMove)
        {
            bool canLeaveSource = AddID(objectToMove);
            if (canLeaveSource)
            {
                // Entries are removed by index during a forward walk of the id list, comparing
                // against objectToMove.id.
                for (int i = 0; i < objectContainers[sourceContainerIndex].gameObjectIDs.Count; i++)
                {
                    if (objectToMove.id == objectContainers[sourceContainerIndex].gameObjectIDs[i])
                    {
                        objectContainers[sourceContainerIndex].gameObjectIDs.RemoveAt(i);
                    }
                }

                
            }
            if (this.extraIndex != -1)
            {
                if (!canLeaveSource)
                {
                    for (int i = 0; i < objectContainers[sourceContainerIndex].gameObjectIDs.Count; i++)
                    {
                        if (objectToMove.id == objectContainers[sourceContainerIndex].gameObjectIDs[i])
                        {
                            objectContainers[sourceContainerIndex].gameObjectIDs.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes weapon drawing on to each container whose visible flag is set; hidden containers
        /// are skipped entirely.
        /// </summary>
        public void DrawWeapons(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            for (int i = 0; i < objectContainers.Count; i++)
            {
                if (objectContainers[i].visible)
                {
                    objectContainers[i].DrawWeapons(gameTime, graphicsDevice, View, Projection);
                }
            }
        }


        /// <summary>
        /// Draws instances.Length copies of every mesh part in one call per effect pass. Mesh
        /// geometry is bound to slot 0, per-instance matrices to slot 1 and per-instance colors to
        /// slot 2, both instance streams stepping once per instance. The colorInstances array is
        /// expected to hold at least as many entries as instances.
        /// </summary>
        public void DrawModelHardwareInstancingGrid(Model model, Matrix[] modelBones,Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D inTexture)
        {
            // A zero vector is sent as DiffuseLight and white as AmbientLight, so the lighting
            // values are fixed and do not come from the scene.
            Vector3 viewVector = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 ambientLightColor = new Vector3(1f, 1f, 1f);

            // If we have no instances to draw, then early out.
            if (instances.Length == 0)
                return;

            // If we have more instances than room in our vertex buffer, grow it to the neceessary size.
            if ((instanceVertexBuffer == null) ||
                (instances.Length > instanceVertexBuffer.VertexCount))
            {
                // The old buffer is disposed before a larger one replaces it. The buffer only ever
                // grows, so later smaller batches reuse the same allocation.
                if (instanceVertexBuffer != null)
                    instanceVertexBuffer.Dispose();

                // instanceVertexDeclaration describes the matrix stream; the color stream below
                // uses its own declaration and is sized on its own.
                instanceVertexBuffer = new DynamicVertexBuffer(this.gridGame.GraphicsDevice, instanceVertexDeclaration,
                                                               instances.Length, BufferUsage.WriteOnly);
            }
            // Transfer the latest instance transform matrices into the instanceVertexBuffer.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            // The color buffer grows by the same rule but is checked against
            // colorInstances.Length, not instances.Length.
            if ((instanceVertexBuffer2 == null) ||
                (colorInstances.Length > instanceVertexBuffer2.VertexCount))
            {
                if (instanceVertexBuffer2 != null)
                    instanceVertexBuffer2.Dispose();

                instanceVertexBuffer2 = new DynamicVertexBuffer(this.gridGame.GraphicsDevice, instanceVertexDeclaration2,
                                                               colorInstances.Length, BufferUsage.WriteOnly);
            }
            // Transfer the latest instance colors into the instanceVertexBuffer2.
            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);

            foreach (var mesh in model.Meshes)
            {
                foreach (var meshPart in mesh.MeshParts)
                {
                    // Tell the GPU to read from both the model vertex buffer plus our instanceVertexBuffer.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                        new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                        new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                        new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                        );
                    // The index buffer has to be set together with the vertex bindings, because
                    // DrawInstancedPrimitives reads both.
                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    // Set up the instance rendering effect.
                    Effect effect = gridGame.Content.Load<Effect>("Effects\\InstancedGridModel");
                    // The effect comes from the content manager, which caches loaded assets, so
                    // this load returns the same Effect object on each call and its parameters
                    // persist between draws.
                    effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];
                    // World is the mesh's absolute bone transform taken from modelBones. It is
                    // shared by all instances, while each instance's own matrix comes from the
                    // slot 1 stream.
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    effect.Parameters["Texture"].SetValue(inTexture);
                    effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    effect.Parameters["DiffuseLight"].SetValue(viewVector);
                    effect.Parameters["AmbientLight"].SetValue(ambientLightColor);
                    effect.Parameters["reColor"].SetValue(true);
                    // SunPosition is only updated when the visible system resolves to an index
                    // other than -1 or 0. Otherwise the shared effect keeps whatever sun position
                    // was last set.
                    if (this.gridGame.FindSolarSystemWithIndex(this.gridGame.level1.visibleSystem) != -1 && this.gridGame.FindSolarSystemWithIndex(this.gridGame.level1.visibleSystem) != 0)
                    {
                        effect.Parameters["SunPosition"].SetValue(this.gridGame.level1.solarSystems[this.gridGame.FindSolarSystemWithIndex(this.gridGame.level1.visibleSystem)].Sun.position);
                    }

                    // Draw all the instance copies in a single call.
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        // The final argument is the instance count, so every matrix uploaded above
                        // produces one copy of the part.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                            PrimitiveType.TriangleList, 0, 0, meshPart.NumVertices,
                            meshPart.StartIndex, meshPart.PrimitiveCount, instances.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Expects the visible system to resolve, because the index from FindSolarSystemWithIndex
        /// is used directly as an array index. Outside a solar system the blend writes source times
        /// its alpha and ignores the destination (Zero); inside one it uses standard alpha
        /// blending.
        /// </summary>
        public void DrawInstancedGrid(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {    
            BlendState bs = new BlendState();
            if (!game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].isSolarSystem)
            {
                bs.ColorSourceBlend = Blend.SourceAlpha;
                bs.ColorDestinationBlend = Blend.Zero;
                bs.AlphaSourceBlend = Blend.SourceAlpha;
                bs.AlphaDestinationBlend = Blend.Zero;
                bs.ColorBlendFunction = BlendFunction.Add;

                graphicsDevice.BlendState = bs;
            }
            else
            {
                graphicsDevice.BlendState = BlendState.AlphaBlend;
            }
            // DepthRead tests against existing depth without writing to it, so grid boxes do not
            // hide geometry drawn after them.
            DepthStencilState ds = new DepthStencilState();
            ds = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = ds;

            // This local bone-transform array is rebuilt on every call and is the one passed to
            // the draw. The cached field fogTransforms filled further down is a separate array.
            Matrix[] fogTransforms = new Matrix[gridBoxModel.Bones.Count];
            gridBoxModel.CopyAbsoluteBoneTransformsTo(fogTransforms);

            int arraySize = 0;

            this.instanceListGrid.Clear();
            this.instanceListColorGrid.Clear();

            for (int i = 0; i < objectContainers.Count; i++)
            {
                if (objectContainers[i].visible)
                {
                    // Flattens each visible container onto the plane of the active level: Y is 0
                    // for level 1, 50000 for level 2 and -50000 for level 3. Other levels keep the
                    // stored Y. This permanently changes the container's position, which
                    // UpdateTerritory later measures against.
                    if (this.gridGame.activeLevel == 1)
                    {
                        objectContainers[i].position.Y = 0f;
                    }
                    if (this.gridGame.activeLevel == 2)
                    {
                        objectContainers[i].position.Y = 50000f;
                    }
                    if (this.gridGame.activeLevel == 3)
                    {
                        objectContainers[i].position.Y = -50000f;
                    }

                    float alphaMod = 0f;
                    if (this.gridGame.level1.solarSystems[this.gridGame.FindSolarSystemWithIndex(this.gridGame.level1.visibleSystem)].systemType == 2)
                    {
                        alphaMod = 0.05f + 2f * Vector3.Distance(objectContainers[i].position, Vector3.Zero) / (mapW + mapL);
                    }
                    else
                    {
                        alphaMod = 0;
                    }
                    alphaMod = 1f;

                    // The instance matrix is the shared scale and rotation followed by the
                    // container's own translation matrix.
                    this.fogWorld = this.fogWorldScale * this.fogWorldRot * objectContainers[i].fogTranslationM;

                    this.instanceListGrid.Add(this.fogWorld);

                    // The default cell color is a mid grey (75,75,75); with alphaMod at 1 its
                    // alpha is 255.
                    Color fogColor = new Color(75, 75, 75, (int)(alphaMod * 255f));
                    // In observer mode, the cell color is the sum of the colors of every faction
                    // that can see it, leaving out "player" and "neutral". When no other faction
                    // sees it, the cell is black.
                    if (game.level1.getPlayerData("player").factionType == "observer")
                    {
                        int r = 0;
                        int g = 0;
                        int b = 0;
                        for (int k = 0; k < objectContainers[i].visibleToPlayers.Count; k++)
                        {
                            if (objectContainers[i].visibleToPlayers[k] != "player" && objectContainers[i].visibleToPlayers[k] != "neutral")
                            {
                                PlayerData playerData = game.level1.getPlayerData(objectContainers[i].visibleToPlayers[k]);
                                r += playerData.color.R;
                                g += playerData.color.G;
                                b += playerData.color.B;
                            }
                        }

                        // If the largest summed channel exceeds 255, all channels are divided by
                        // max/255 so the largest becomes 255 and their ratios are kept. Example:
                        // (255,0,0) plus (255,100,0) gives (510,100,0), m = 2, result (255,50,0).
                        if (objectContainers[i].visibleToPlayers.Count > 0)
                        {
                            int max = r;
                            if (g > max)
                            {
                                max = g;
                            }
                            if (b > max)
                            {
                                max = b;
                            }

                            if (max > 255)
                            {
                                float m = ((float)max) / ((float)255);

                                r = (int)(r / m);
                                g = (int)(g / m);
                                b = (int)(b / m);
                            }
                        }

                        fogColor = new Color(r, g, b, (int)(alphaMod * 255f));
                    }
                    // A territory owner's faction color replaces both the grey and the observer
                    // color, with the same alpha.
                    if (objectContainers[i].hasTerritoryOwner)
                    {
                        int r = 0;
                        int g = 0;
                        int b = 0;

                        Color territoryColor = game.level1.getPlayerData(objectContainers[i].territoryOwner).color;
                        r = territoryColor.R;
                        g = territoryColor.G;
                        b = territoryColor.B;
                        int max = r;
                        if (g > max)
                        {
                            max = g;
                        }
                        if (b > max)
                        {
                            max = b;
                        }

                        if (max > 255)
                        {
                            float m = ((float)max) / ((float)255);

                            r = (int)(r / m);
                            g = (int)(r / m);
                            b = (int)(r / m);
                        }

                        fogColor = new Color(r, g, b, (int)(alphaMod * 255f));
                    }

                    // The color is added right after its matrix, keeping instanceListColorGrid
                    // aligned index for index with instanceListGrid.
                    this.instanceListColorGrid.Add(fogColor);
                    arraySize++;
                }
            }
            

            // Nothing is drawn, and no device state beyond blend and depth is changed, when no
            // container was visible.
            if (arraySize > 0)
            {
                // The shared fogTransforms field is filled only once, by whichever draw method
                // first gets here. The model used at that moment (gridBoxModel here, boxModel in
                // the fog passes) fixes its contents for the later passes that read it.
                if (this.fogTransforms == null)
                {
                    this.fogTransforms = new Matrix[gridBoxModel.Bones.Count];
                    gridBoxModel.CopyAbsoluteBoneTransformsTo(this.fogTransforms);
                }

                // Both shared arrays are resized to exactly this frame's count, so the instanced
                // call uploads and draws only the entries copied below.
                Array.Resize(ref this.instanceTransforms, arraySize);
                Array.Resize(ref this.colorArray, arraySize);

                for (int i = 0; i < this.instanceListGrid.Count; i++)
                {
                    this.instanceTransforms[i] = this.instanceListGrid[i];
                    this.colorArray[i] = this.instanceListColorGrid[i];
                }

                DrawModelHardwareInstancingGrid(this.gridBoxModel, fogTransforms, this.instanceTransforms, this.colorArray, View, Projection, 1f, gridBoxTexture);
            }
        }
        /// <summary>
        /// Draws a density column for each visible container that lies at least asteroidsViewSlider
        /// away from the camera, and only while the slider is below 4000000. Nearer containers, and
        /// containers with a zero totalCount, produce no instance.
        /// </summary>
        public void DrawInstancedAsteroidGrid(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            BlendState bs = new BlendState();
            if (!game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].isSolarSystem)
            {
                bs.ColorSourceBlend = Blend.SourceAlpha;
                bs.ColorDestinationBlend = Blend.Zero;
                bs.AlphaSourceBlend = Blend.SourceAlpha;
                bs.AlphaDestinationBlend = Blend.Zero;
                bs.ColorBlendFunction = BlendFunction.Add;

                graphicsDevice.BlendState = bs;
            }
            else
            {
                graphicsDevice.BlendState = BlendState.AlphaBlend;
            }
            DepthStencilState ds = new DepthStencilState();
            ds = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = ds;

            Matrix[] fogTransforms = new Matrix[gridBoxModel.Bones.Count];
            gridBoxModel.CopyAbsoluteBoneTransformsTo(fogTransforms);

            int arraySize = 0;

            this.instanceListGrid.Clear();
            this.instanceListColorGrid.Clear();

            for (int i = 0; i < objectContainers.Count; i++)
            {
                if (objectContainers[i].visible
                    && game.gameSettings.asteroidsViewSlider < 4000000
                    && Vector3.Distance(game.cameraPosition, objectContainers[i].position) >= game.gameSettings.asteroidsViewSlider
                    )
                {
                    if (this.gridGame.activeLevel == 1)
                    {
                        objectContainers[i].position.Y = 0f;
                    }
                    if (this.gridGame.activeLevel == 2)
                    {
                        objectContainers[i].position.Y = 50000f;
                    }
                    if (this.gridGame.activeLevel == 3)
                    {
                        objectContainers[i].position.Y = -50000f;
                    }

                    float alphaMod = 0f;
                    if (this.gridGame.level1.solarSystems[this.gridGame.FindSolarSystemWithIndex(this.gridGame.level1.visibleSystem)].systemType == 2)
                    {
                        alphaMod = 2f * Vector3.Distance(objectContainers[i].position, Vector3.Zero) / (mapW + mapL);
                    }

                    Color fogColor = new Color(0,0,0,0);

                    float g = 0;
                    

                    // Brightness starts at 75 and rises by 0.5 per object and 2 per scrap object,
                    // with each channel clamped to 255. Example: totalCount 100 and scrapCount 20
                    // give 75 + 50 + 40 = 165.
                    if (objectContainers[i].totalCount > 0)
                    {
                        float r = 75 + objectContainers[i].totalCount * 0.5f + objectContainers[i].scrapCount * 2f;
                        g = 75 + objectContainers[i].totalCount * 0.5f + objectContainers[i].scrapCount * 2f;
                        float b = 75 + objectContainers[i].totalCount * 0.5f + objectContainers[i].scrapCount * 2f;
                        float a = 75 + objectContainers[i].totalCount * 0.5f + objectContainers[i].scrapCount * 2f;
                        if (r > 255)
                        {
                            r = 255;
                        }
                        if (g > 255)
                        {
                            g = 255;
                        }
                        if (b > 255)
                        {
                            b = 255;
                        }
                        if (a > 255)
                        {
                            a = 255;
                        }

                        if (objectContainers[i].totalCount > 0)
                        {
                            // Green and blue are then scaled down by the scrap share, blue four
                            // times as strongly. Continuing the example: g = 165 × (100 −
                            // 1.25)/100 ≈ 162.9 and b = 165 × (100 − 5)/100 = 156.75.
                            g *= (objectContainers[i].totalCount - objectContainers[i].scrapCount / 16f) / objectContainers[i].totalCount;
                            b *= (objectContainers[i].totalCount - objectContainers[i].scrapCount / 4f) / objectContainers[i].totalCount;
                        }

                        // Inside a real solar system every channel is capped at 16, so the columns
                        // stay dark and short there.
                        if (game.FindSolarSystemWithIndex(game.level1.visibleSystem) != -1 && game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].isSolarSystem)
                        {
                            float c = 16f;
                            if (r > c)
                            {
                                r = c;
                            }
                            if (g > c)
                            {
                                g = c;
                            }
                            if (b > c)
                            {
                                b = c;
                            }
                            if (a > c)
                            {
                                a = c;
                            }
                        }

                        // The Color is built with g in the red slot and r in the green slot, and
                        // alpha at three quarters. The example above, outside a solar system,
                        // becomes (162,165,156,123).
                        fogColor = new Color((int)(g), (int)(r), (int)(b), (int)(a * 0.75f));
                    }



                    // Column height grows with the square of g: the Y scale is 25 + g²/350 times
                    // size, while X and Z stay at 3 × size. Example: g ≈ 162.9 gives about 100.8;
                    // in a solar system, where g ≤ 16, the most it can reach is about 25.7.
                    this.fogWorld = Matrix.CreateScale(this.size * new Vector3(3, 25f + g * g / 350f, 3)) * this.fogWorldRot * objectContainers[i].fogTranslationM;

                    // Containers with no objects have a matrix computed but are never added, so
                    // they take no slot in the instance arrays.
                    if (objectContainers[i].totalCount > 0)
                    {
                        this.instanceListGrid.Add(this.fogWorld);
                        this.instanceListColorGrid.Add(fogColor);
                        arraySize++;
                    }
                    
                }
            }


            if (arraySize > 0)
            {
                if (this.fogTransforms == null)
                {
                    this.fogTransforms = new Matrix[gridBoxModel.Bones.Count];
                    gridBoxModel.CopyAbsoluteBoneTransformsTo(this.fogTransforms);
                }

                Array.Resize(ref this.instanceTransforms, arraySize);
                Array.Resize(ref this.colorArray, arraySize);

                for (int i = 0; i < this.instanceListGrid.Count; i++)
                {
                    this.instanceTransforms[i] = this.instanceListGrid[i];
                    this.colorArray[i] = this.instanceListColorGrid[i];
                }

                DrawModelHardwareInstancingGrid(this.gridBoxModel, fogTransforms, this.instanceTransforms, this.colorArray, View, Projection, 1f, gridBoxAsteroidTexture);
            }
        }

        /// <summary>
        /// Rebuilds the view frustum from View × Projection and resets gridGame.sizeOfObjects to 0
        /// before building one fog box per visible container.
        /// </summary>
        public void DrawFog(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            this.frustum = new BoundingFrustum(View * Projection);
            this.gridGame.sizeOfObjects = (int)0;

            int arraySize = 0;

            this.instanceListFog.Clear();
            this.instanceListColorFog.Clear();
            
            for (int i = 0; i < objectContainers.Count; i++)
            {
                if (objectContainers[i].visible)
                {
                    if (this.gridGame.activeLevel == 1)
                    {
                        objectContainers[i].position.Y = 0f;
                    }
                    if (this.gridGame.activeLevel == 2)
                    {
                        objectContainers[i].position.Y = 50000f;
                    }
                    if (this.gridGame.activeLevel == 3)
                    {
                        objectContainers[i].position.Y = -50000f;
                    }

                    // boxModel is reassigned for each visible container with typeOfBox 0, 1 or 2;
                    // other values keep the previous model. The whole batch is drawn with one
                    // model, so the last visible container with a known type decides which one.
                    if (objectContainers[i].typeOfBox == 0)
                    {
                        boxModel = boxModel1;
                    }
                    if (objectContainers[i].typeOfBox == 1)
                    {
                        boxModel = boxModel2;
                    }
                    if (objectContainers[i].typeOfBox == 2)
                    {
                        boxModel = boxModel3;
                    }

                    float alphaMod = 0f;
                    if (this.gridGame.level1.solarSystems[this.gridGame.FindSolarSystemWithIndex(this.gridGame.level1.visibleSystem)].systemType == 2)
                    {
                        alphaMod = 0.05f + 2f * Vector3.Distance(objectContainers[i].position, Vector3.Zero) / (mapW + mapL);
                    }
                    else
                    {
                        alphaMod = 0;
                    }
                    alphaMod = 1f;

                    // Cells the player can currently see get alpha 0 and show no fog. All other
                    // visible cells get full alpha.
                    if (objectContainers[i].visibleToPlayer)
                    {
                        alphaMod = 0f;
                    }

                    this.fogWorld = this.fogWorldScale * 3 * this.fogWorldRot * objectContainers[i].fogTranslationM;

                    this.instanceListFog.Add(this.fogWorld);
                    // The float Color constructor clamps each component to 0–1, so an alpha of
                    // 255f stores a byte of 255 and 0 stores 0.
                    this.instanceListColorFog.Add(new Color(1f, 1f, 1f, alphaMod * 255f));
                    arraySize++;
                }
            }


            if (arraySize > 0)
            {
                if (this.fogTransforms == null)
                {
                    this.fogTransforms = new Matrix[boxModel.Bones.Count];
                    boxModel.CopyAbsoluteBoneTransformsTo(this.fogTransforms);
                }

                Array.Resize(ref this.instanceTransforms, arraySize);
                Array.Resize(ref this.colorArray, arraySize);

                for (int i = 0; i < this.instanceListFog.Count; i++)
                {
                    this.instanceTransforms[i] = this.instanceListFog[i];
                    // Colors are rebuilt with RGB bytes of 1, which is almost black, keeping only
                    // the per-cell alpha from the list.
                    this.colorArray[i] = new Color(1,1,1, (int)this.instanceListColorFog[i].A);
                }

                // Alpha blending with DepthStencilState.None disables depth testing and writing,
                // so fog covers everything already drawn, and these states stay set for whatever
                // is drawn next.
                graphicsDevice.BlendState = BlendState.AlphaBlend;
                DepthStencilState ds = new DepthStencilState();
                ds = DepthStencilState.None;
                graphicsDevice.DepthStencilState = ds;
                DrawModelHardwareInstancing(this.boxModel, fogTransforms, this.instanceTransforms, this.colorArray, View, Projection, 1f, fogTexture, false);
            }



        }

        /// <summary>
        /// Draws fog squares taken from the player data whose factionName is "player", not from the
        /// grid containers. The main grid (extraIndex -1) uses that player's tempFoggedSquares; an
        /// extra grid uses the squares of each fogExtraGridData entry whose objectGridExtraIndex
        /// equals extraIndex.
        /// </summary>
        public void DrawFogQT(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            this.frustum = new BoundingFrustum(View * Projection);
            this.gridGame.sizeOfObjects = (int)0;

            int arraySize = 0;

            this.instanceListFog.Clear();
            this.instanceListColorFog.Clear();

            for (int i = 0; i < this.gridGame.level1.players.Count; i++)
            {
                if (this.gridGame.level1.players[i].factionName == "player")
                {

                    if (this.extraIndex == -1)
                    {
                        for (int j = 0; j < this.gridGame.level1.players[i].tempFoggedSquares.Count; j++)
                        {
                            // Each square's world matrix is built once and cached behind
                            // hasSetFogMatrix. A size or position change after the first draw has
                            // no effect unless the flag is cleared. Example: size 100 at
                            // (500,0,200) gives scale (300,0,300) and translation (500,0,200); the
                            // zero Y scale flattens the box into a plane.
                            if (!this.gridGame.level1.players[i].tempFoggedSquares[j].hasSetFogMatrix)
                            {
                                this.gridGame.level1.players[i].tempFoggedSquares[j].fogWorldMatrix = Matrix.CreateScale(this.gridGame.level1.players[i].tempFoggedSquares[j].size * new Vector3(3f, 0, 3f)) * Matrix.CreateTranslation(this.gridGame.level1.players[i].tempFoggedSquares[j].position * 1f);
                                this.gridGame.level1.players[i].tempFoggedSquares[j].hasSetFogMatrix = true;
                            }
                            
                            this.instanceListFog.Add(this.gridGame.level1.players[i].tempFoggedSquares[j].fogWorldMatrix);
                            // Every square is fully opaque, so, unlike DrawFog, the fogged area
                            // here is decided only by which squares are in the list.
                            this.instanceListColorFog.Add(new Color(1, 1, 1, 255));
                            arraySize++;
                        }
                    }
                    else
                    {
                        for (int k = 0; k < this.gridGame.level1.players[i].fogExtraGridData.Count; k++)
                        {
                            if (extraIndex == this.gridGame.level1.players[i].fogExtraGridData[k].objectGridExtraIndex)
                            {
                                for (int j = 0; j < this.gridGame.level1.players[i].fogExtraGridData[k].tempFoggedSquares.Count; j++)
                                {

                                    if (!this.gridGame.level1.players[i].fogExtraGridData[k].tempFoggedSquares[j].hasSetFogMatrix)
                                    {
                                        this.gridGame.level1.players[i].fogExtraGridData[k].tempFoggedSquares[j].fogWorldMatrix = Matrix.CreateScale(this.gridGame.level1.players[i].fogExtraGridData[k].tempFoggedSquares[j].size * new Vector3(3f, 0, 3f)) * Matrix.CreateTranslation(this.gridGame.level1.players[i].fogExtraGridData[k].tempFoggedSquares[j].position * 1f); 
                                        this.gridGame.level1.players[i].fogExtraGridData[k].tempFoggedSquares[j].hasSetFogMatrix = true;
                                    }
                                    this.instanceListFog.Add(this.gridGame.level1.players[i].fogExtraGridData[k].tempFoggedSquares[j].fogWorldMatrix);
                                    this.instanceListColorFog.Add(new Color(1, 1, 1, 255));
                                    arraySize++;

                                }
                            }
                        }
                    }
                }
            }


            if (arraySize > 0)
            {
                if (this.fogTransforms == null)
                {
                    // boxModel here is whichever model DrawFog last left in the field; this pass
                    // does not choose one itself.
                    this.fogTransforms = new Matrix[boxModel.Bones.Count];
                    boxModel.CopyAbsoluteBoneTransformsTo(this.fogTransforms);
                }

                Array.Resize(ref this.instanceTransforms, arraySize);
                Array.Resize(ref this.colorArray, arraySize);

                for (int i = 0; i < this.instanceListFog.Count; i++)
                {
                    this.instanceTransforms[i] = this.instanceListFog[i];
                    this.colorArray[i] = new Color(1, 1, 1, (int)this.instanceListColorFog[i].A);
                }

                graphicsDevice.BlendState = BlendState.AlphaBlend;
                DepthStencilState ds = new DepthStencilState();
                ds = DepthStencilState.None;
                graphicsDevice.DepthStencilState = ds;
                // Drawn with the same state changes as DrawFog but with fogTextureQT, so both fog
                // passes leave alpha blending on and depth testing off afterwards.
                DrawModelHardwareInstancing(this.boxModel, fogTransforms, this.instanceTransforms, this.colorArray, View, Projection, 1f, fogTextureQT, false);
            }
        }
    }
}
