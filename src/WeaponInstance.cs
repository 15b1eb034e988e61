/*
 * Draws weapon models, weapon glass layers, translucent weapon layers and the tubes that join
 * building modules, mostly as one hardware-instanced draw per mesh part. Each Draw… method scans
 * its list twice. The first scan counts what qualifies, then instanceTransforms and colorArray are
 * resized to exactly that count, and the second scan writes one world matrix and one color per
 * instance. The filled arrays go to DrawModelHardwareInstancing with a team color taken from the
 * owner's player entry (optionally swapped by GetReplacementColorV) and with the lighting left in
 * diffuseLight and ambientLight; that method uploads them into dynamic vertex buffers that only
 * grow, then issues the draws through one cached effect. The arrays, lighting fields, firstObject,
 * currentObject and the effect are shared instance state, so each call overwrites what the
 * previous call left.
 */
using System;
using System.Collections.Generic;
	
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class WeaponInstance
    {
        /// <summary>
        /// Per-instance layout for one Matrix: four Vector4 rows at byte offsets 0, 16, 32 and 48
        /// fill 64 bytes, the size of a Matrix's sixteen floats. A Matrix[] can therefore be
        /// uploaded as is, and the shader reads its rows as TEXCOORD0 through TEXCOORD3.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration
                                                                         (
                                                                         new VertexElement(0, VertexElementFormat.Vector4,VertexElementUsage.TextureCoordinate, 0),
                                                                         new VertexElement(16,VertexElementFormat.Vector4,VertexElementUsage.TextureCoordinate, 1),
                                                                         new VertexElement(32,VertexElementFormat.Vector4,VertexElementUsage.TextureCoordinate, 2),
                                                                         new VertexElement(48,VertexElementFormat.Vector4,VertexElementUsage.TextureCoordinate, 3)
                                                                         );
        /// <summary>
        /// Per-instance layout for one packed four-byte Color, read as COLOR0, matching the entries
        /// of colorArray.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration
                                                 (
                                                 new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0)
                                                 );
        /// <summary>
        /// First weapon matched in the current call. Its model or glass model, its owner and its
        /// solar-system lighting stand in for every instance of the batch.
        /// </summary>
        private Weapon firstObject;
        /// <summary>
        /// Weapon handled by the current step of a fill loop; after a call it still points at the
        /// last visible match.
        /// </summary>
        private Weapon currentObject;

        /// <summary>
        /// Diffuse light handed to the instancing shader. Each draw method overwrites it from a
        /// solar system before its batch, and DrawModelHardwareInstancing adds 0.15 to each
        /// channel.
        /// </summary>
        public Microsoft.Xna.Framework.Vector3 diffuseLight = new Vector3(1.0f, 1.0f, 1.0f);
        /// <summary>
        /// Ambient light handed to the shader after 0.40 is added to each channel; the default 0.25
        /// arrives as 0.65.
        /// </summary>
        public Microsoft.Xna.Framework.Vector3 ambientLight = new Vector3(0.25f, 0.25f,0.25f);
        /// <summary>
        /// Instancing effect, loaded on the first mesh part that is drawn and reused by every later
        /// call.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Effect effect;

        /// <summary>
        /// Supplies the graphics device, content, camera and level data to
        /// DrawModelHardwareInstancing; the other methods use their own game parameter for this.
        /// </summary>
        public Game1 gridGame;
        /// <summary>
        /// Reset and counted twice per call, so after a call it holds the number of instances
        /// written into the arrays.
        /// </summary>
        public int instanceCounter;
        /// <summary>
        /// Reused across calls and resized to the exact count each time, because
        /// DrawModelHardwareInstancing takes instances.Length as the number of copies to draw.
        /// </summary>
        private Matrix[] instanceTransforms;
        /// <summary>
        /// Per-instance colors, index-aligned with instanceTransforms and uploaded as the second
        /// instance stream.
        /// </summary>
        private Color[] colorArray;
        /// <summary>
        /// Matrix stream. It grows to the largest batch seen and never shrinks; only the first
        /// instances.Length entries are drawn.
        /// </summary>
        private DynamicVertexBuffer instanceVertexBuffer;
        private DynamicVertexBuffer instanceVertexBuffer2;

        /// <summary>
        /// Textures picked by the draw methods from the texture strings of a weapon or its owner
        /// object. The Glass variants are used with glass models and with reColor on.
        /// </summary>
        public Texture2D frigateTexture;
        public Texture2D frigateTextureGlass;
        public Texture2D unionTexture;
        public Texture2D unionTextureGlass;

        /// <summary>
        /// Tube models shared by every TubeObject; the tube passes take their mesh and bone
        /// transforms from these, not from the modules.
        /// </summary>
        public Model connectingTubeModel;
        public Model connectingTubeModelGlass;

        /// <summary>
        /// Draws instances.Length copies of every mesh part of model, one DrawInstancedPrimitives
        /// call per part and effect pass. modelBones must hold the model's absolute bone transforms
        /// indexed by bone. colorInstances should be as long as instances, because the instance
        /// count comes only from instances. instanceAlpha becomes Transparency, and useSpecular
        /// selects SpecularIntensity 1 or 0.
        /// </summary>
        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D texture, bool reColor, Vector3 playerColor, bool useSpecular)
        {
            // An empty batch returns before any buffer is created or any device state is touched.
            if (instances.Length == 0)
                return;

            // If we have more instances than room in our vertex buffer, grow it to the neccessary size.
            if ((instanceVertexBuffer == null) ||
                (instances.Length > instanceVertexBuffer.VertexCount))
            {
                // The old buffer is disposed before it is replaced so its GPU memory is freed
                // right away rather than waiting for collection.
                if (instanceVertexBuffer != null)
                    instanceVertexBuffer.Dispose();

                // Sized to this call's count, so a later, larger batch reallocates again. Example:
                // batches of 5, 3 and then 8 create buffers of 5 and then 8, and the batch of 3
                // reuses the buffer of 5.
                instanceVertexBuffer = new DynamicVertexBuffer(this.gridGame.GraphicsDevice, instanceVertexDeclaration,
                                                               instances.Length, BufferUsage.WriteOnly);
            }

            // Transfer the latest instance transform matrices into the instanceVertexBuffer.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            // The color buffer grows by its own check on colorInstances.Length, independently of
            // the matrix buffer.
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


            // Each mesh part is drawn separately because each part has its own vertex and index
            // buffers; all parts share the same two instance streams.
            foreach (ModelMesh mesh in model.Meshes)
            {
                // The third VertexBufferBinding argument is the instance frequency. 0 makes the
                // mesh stream advance per vertex, and 1 makes both instance streams advance once
                // per instance, so instance n reads instances[n] and colorInstances[n]. The part's
                // VertexOffset is applied through this binding.
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    // Tell the GPU to read from both the model vertex buffer plus our instanceVertexBuffer.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                        new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                        new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                        new VertexBufferBinding(instanceVertexBuffer2, 0, 1));

                    // The index buffer is rebound for each part because the draw call below reads
                    // from it starting at StartIndex.
                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    // The effect is loaded only once; later parts and later calls reuse the same
                    // object and its parameter values.
                    if (this.effect == null)
                    {
                        this.effect = gridGame.Content.Load<Effect>("Effects\\InstancedModel2");
                    }
                    // Set up the HardwareInstancing technique.
                    this.effect.CurrentTechnique = this.effect.Techniques["HardwareInstancing"];

                    // Set the various shader parameters.
                    this.effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    // World carries only the mesh's bone transform; per-instance placement comes
                    // from the matrix stream bound above.
                    this.effect.Parameters["View"].SetValue(view);
                    this.effect.Parameters["Projection"].SetValue(projection);
                    this.effect.Parameters["Texture"].SetValue(texture);
                    // reColor and playerColor pass straight to the shader. The glass batches set
                    // reColor true and send the owner's color as playerColor.
                    this.effect.Parameters["reColor"].SetValue(reColor);
                    this.effect.Parameters["playerColor"].SetValue(playerColor);
                    // A result of -1 is treated as no visible system. Fog and sun position are
                    // then not set and keep whatever the shared effect last held.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        // The lookup is repeated for each parameter, and each result indexes
                        // level1.solarSystems.
                        this.effect.Parameters["FogColor"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].systemFogColor);
                        this.effect.Parameters["FogStrength"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].systemFogStrength);
                    }
                    // The batches here pass 1.0 for opaque and glass draws and 0.2 for the
                    // translucent layer.
                    this.effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    // Example: systemLight (0.8,0.8,0.8) reaches the shader as (0.95,0.95,0.95).
                    // Nothing here clamps the sum to 1.
                    this.effect.Parameters["DiffuseLight"].SetValue(diffuseLight + new Vector3(0.15f, 0.15f, 0.15f));
                    // Example: systemLightA (0.25,0.25,0.25) reaches the shader as
                    // (0.65,0.65,0.65).
                    this.effect.Parameters["AmbientLight"].SetValue(ambientLight + new Vector3(0.40f,0.40f,0.40f));
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        this.effect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);

                    }
                        // Only the translucent weapon batch passes useSpecular false.
                        if (useSpecular)
                        {
                            this.effect.Parameters["SpecularIntensity"].SetValue(1);
                            
                        } else
                            this.effect.Parameters["SpecularIntensity"].SetValue(0);

                    // Unit vector pointing from the look-at point toward the camera, recomputed
                    // for every mesh part.
                    Vector3 cameraPos = gridGame.cameraPosition - gridGame.lookAtPoint;
                    cameraPos.Normalize();
                    this.effect.Parameters["CameraDirection"].SetValue(cameraPos);

                    // Draw all of the instances.
                    foreach (EffectPass pass in this.effect.CurrentTechnique.Passes)
                    {
                        // Apply binds this pass's shaders and the parameters set above before the
                        // draw.
                        pass.Apply();

                        // Base vertex and minimum index are 0 because VertexOffset is already
                        // applied through the binding. The last argument repeats the part once per
                        // instance.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(PrimitiveType.TriangleList,
                            0, 0, meshPart.NumVertices, meshPart.StartIndex, meshPart.PrimitiveCount, instances.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a player entry to a replacement color whose channels are on a 0-255 scale; callers
        /// divide each channel by 255. Faction "neutral" gets (128,128,128). Faction "player" uses
        /// colorReplacementPlayer. Any other faction uses colorReplacementAlly when it shares a
        /// nonzero team with a "player" entry, and colorReplacementEnemy otherwise.
        /// </summary>
        public Vector3 GetReplacementColorV(Game1 game, PlayerData inPData)
        {
            // Starts as white, so a setting string that matches none of the eight names yields
            // (255,255,255).
            Color replacementColor = Color.White;
            Vector3 tempColor = new Vector3(255.0f, 255.0f, 255.0f);


            // Returns before any setting is read. A caller turns (128,128,128) into about
            // (0.5,0.5,0.5).
            if (inPData.factionName == "neutral")
            {
                tempColor = new Vector3(128.0f, 128.0f, 128.0f);
                return tempColor;
            }
            if (inPData.factionName == "player")
            {
                // The comparisons are exact and case-sensitive. "Orange" maps to OrangeRed and
                // "Purple" to Indigo.
                if (game.gameSettings.colorReplacementPlayer == "Red")
                    replacementColor = Color.Red;
                else if (game.gameSettings.colorReplacementPlayer == "Blue")
                    replacementColor = Color.Blue;
                else if (game.gameSettings.colorReplacementPlayer == "Yellow")
                    replacementColor = Color.Yellow;
                else if (game.gameSettings.colorReplacementPlayer == "Green")
                    replacementColor = Color.Green;
                else if (game.gameSettings.colorReplacementPlayer == "Orange")
                    replacementColor = Color.OrangeRed;
                else if (game.gameSettings.colorReplacementPlayer == "Purple")
                    replacementColor = Color.Indigo;
                else if (game.gameSettings.colorReplacementPlayer == "Cyan")
                    replacementColor = Color.Cyan;
                else if (game.gameSettings.colorReplacementPlayer == "Pink")
                    replacementColor = Color.HotPink;
            }
            else
            {
                // Team 0 never counts as shared, so a faction on team 0 is always colored as an
                // enemy, even if a "player" entry is also on team 0.
                bool hasTeam = false;
                // Scans every player without stopping early; one matching "player" entry is enough
                // to set hasTeam.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == "player")
                    {
                        if (game.level1.players[i].team == inPData.team)
                        {
                            if (inPData.team != 0)
                                hasTeam = true;
                        }
                    }
                }
                // Example: a faction on team 2, with a "player" entry also on team 2 and
                // colorReplacementAlly set to "Blue", yields (0,0,255).
                if (hasTeam == true)
                {
                    if (game.gameSettings.colorReplacementAlly == "Red")
                        replacementColor = Color.Red;
                    else if (game.gameSettings.colorReplacementAlly == "Blue")
                        replacementColor = Color.Blue;
                    else if (game.gameSettings.colorReplacementAlly == "Yellow")
                        replacementColor = Color.Yellow;
                    else if (game.gameSettings.colorReplacementAlly == "Green")
                        replacementColor = Color.Green;
                    else if (game.gameSettings.colorReplacementAlly == "Orange")
                        replacementColor = Color.OrangeRed;
                    else if (game.gameSettings.colorReplacementAlly == "Purple")
                        replacementColor = Color.Indigo;
                    else if (game.gameSettings.colorReplacementAlly == "Cyan")
                        replacementColor = Color.Cyan;
                    else if (game.gameSettings.colorReplacementAlly == "Pink")
                        replacementColor = Color.HotPink;
                }
                else
                {
                    // Also reached by factions whose team differs from every "player" entry.
                    if (game.gameSettings.colorReplacementEnemy == "Red")
                        replacementColor = Color.Red;
                    else if (game.gameSettings.colorReplacementEnemy == "Blue")
                        replacementColor = Color.Blue;
                    else if (game.gameSettings.colorReplacementEnemy == "Yellow")
                        replacementColor = Color.Yellow;
                    else if (game.gameSettings.colorReplacementEnemy == "Green")
                        replacementColor = Color.Green;
                    else if (game.gameSettings.colorReplacementEnemy == "Orange")
                        replacementColor = Color.OrangeRed;
                    else if (game.gameSettings.colorReplacementEnemy == "Purple")
                        replacementColor = Color.Indigo;
                    else if (game.gameSettings.colorReplacementEnemy == "Cyan")
                        replacementColor = Color.Cyan;
                    else if (game.gameSettings.colorReplacementEnemy == "Pink")
                        replacementColor = Color.HotPink;
                }
            }
            // Color's byte channels become floats on the 0-255 scale; for example OrangeRed gives
            // (255,69,0).
            tempColor = new Vector3(replacementColor.R, replacementColor.G, replacementColor.B);

            return tempColor;
        }

        /// <summary>
        /// Draws the weapons that match objectInfo's type and owner. Visible, fully built ones are
        /// batched into one instanced draw with the first match's model. Visible ones still under
        /// construction are drawn one at a time through that model's BasicEffects, in two
        /// overlapping passes. The texture depends on the texture strings of the first match and of
        /// its owner object.
        /// </summary>
        public virtual void DrawEveryInstanceOfWeapon(VisibleObjectData objectInfo, List<Weapon> weaponList, Game1 game,AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool instanceFound = false;
            // Finds the first weapon with this type and owner; setting i to Count ends the loop
            // right after the match.
            for (int i = 0; i < weaponList.Count; i++)
            {
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    if (weaponList[i].owner == objectInfo.owner)
                    {
                        firstObject = weaponList[i];
                        instanceFound = true;
                        i = weaponList.Count;
                    }

                }
            }
            // With no match nothing is drawn, and firstObject keeps the value from an earlier
            // call.
            if (instanceFound == false)
                return;

            // Every instance uses firstObject's model, so a null model here skips the whole batch,
            // even for other matches.
            if (firstObject.objectModel == null)
                return;

            instanceCounter = 0;

            // Counting scan. Its filter (type, owner, weaponsVisible, percentBuilt at least 100)
            // must stay identical to the one guarding the array writes below, so that exactly
            // instanceCounter slots get filled.
            for (int i = 0; i < weaponList.Count; i++)
            {
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    if (weaponList[i].owner == objectInfo.owner)
                    {
                        if (weaponList[i].weaponsVisible == true)
                        {
                            if (weaponList[i].percentBuilt >= 100.0f)
                            {
                                instanceCounter++;
                            }
                        }
                    }
                }
            }
            // Returns before any render state changes. When every match is hidden or unfinished,
            // the unfinished weapons are not drawn either.
            if (instanceCounter == 0)
                return;

            // Array.Resize allocates on the first call when the field is null and keeps existing
            // entries otherwise; the fill scan overwrites every slot.
            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);


            BlendState myBlendState3 = new BlendState();
            DepthStencilState dSS = new DepthStencilState();
            // Absolute bone transforms of the shared model, used as the per-mesh World of the
            // instanced draw and inside each per-weapon BasicEffect world.
            Matrix[] modelBones = new Matrix[firstObject.objectModel.Bones.Count];
            firstObject.objectModel.CopyAbsoluteBoneTransformsTo(modelBones);

            // Default depth (test and write) with opaque blending for the instanced weapons; the
            // under-construction passes change the blend state, and both are restored after the
            // loop.
            dSS = new DepthStencilState();
            dSS = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = dSS;

            graphicsDevice.BlendState = BlendState.Opaque;


            // Fill scan. instanceCounter advances only for built weapons, so their slots pack
            // densely from 0.
            instanceCounter = 0;
            for (int i = 0; i < weaponList.Count; i++)
            {
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    if (weaponList[i].owner == objectInfo.owner)
                    {
                        if (weaponList[i].weaponsVisible == true)
                        {
                            currentObject = weaponList[i];

                            if (firstObject.objectModel != null)
                            {
                                // Starts from the weapon's own drawTransparent flag and is forced
                                // on while the weapon is unfinished.
                                bool buildingTrans = currentObject.drawTransparent;
                                if (currentObject.percentBuilt < 100.0f)
                                {
                                    buildingTrans = true;
                                    // Example: percentBuilt 40 gives drawTransparentAlpha 0.4.
                                    currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100.0f;
                                }
                                // diffuseLight is written more than once here; the values that
                                // reach the instanced draw are the ones taken from firstObject's
                                // system just below.
                                this.diffuseLight = currentObject.color;
                                if (currentObject.currentSystem != null)
                                    this.diffuseLight = currentObject.currentSystem.systemLight;  
                                Vector3 sunD = currentObject.position - currentObject.currentSystem.Sun.position;
                                sunD.Normalize();

                                // The whole batch shares one lighting set from firstObject's
                                // system, even when other instances sit in other systems.
                                this.diffuseLight = firstObject.currentSystem.systemLight;
                                this.ambientLight = firstObject.currentSystem.systemLightA;
                                
                                // XNA multiplies row vectors, so the factors apply left to right:
                                // scale by wSize, spin by wSpin (Y as yaw, X pitch, Z roll), shift
                                // by wOffset, scale by size*buildingScale*warpScale, shift by
                                // warpOffset, turn by the hull yaw plus the weapon's own yaw, then
                                // move to worldPosition. Example: wOffset (1,0,0), size 2, other
                                // scales 1 and zero angles put the weapon 2 units along +X from
                                // worldPosition.
                                if (currentObject.percentBuilt >= 100.0f)
                                {
                                    if (currentObject.firingCone > 360.0f)
                                    {
                                        instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.wSize) * Matrix.CreateFromYawPitchRoll(currentObject.wSpin.Y, currentObject.wSpin.X, currentObject.wSpin.Z) * Matrix.CreateTranslation(currentObject.wOffset) * Matrix.CreateScale(currentObject.size * currentObject.buildingScale * currentObject.warpScale) * Matrix.CreateTranslation(currentObject.warpOffset) * Matrix.CreateFromYawPitchRoll(currentObject.weapondDirectionRadians.Y + currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.worldPosition.X, currentObject.worldPosition.Y, currentObject.worldPosition.Z));
                                    } else
                                        instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.wSize) * Matrix.CreateFromYawPitchRoll(currentObject.wSpin.Y, currentObject.wSpin.X, currentObject.wSpin.Z) * Matrix.CreateTranslation(currentObject.wOffset) * Matrix.CreateScale(currentObject.size * currentObject.buildingScale * currentObject.warpScale) * Matrix.CreateTranslation(currentObject.warpOffset) * Matrix.CreateFromYawPitchRoll(currentObject.weapondDirectionRadians.Y + currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.worldPosition.X, currentObject.worldPosition.Y, currentObject.worldPosition.Z));
                                    // The int overload of Color gives byte channels 1, 1, 1 with
                                    // alpha 255.
                                    colorArray[instanceCounter] = new Color(1, 1, 1, 255);
                                    instanceCounter++;


                                }

                                // First of the two per-weapon passes for an unfinished weapon. It
                                // draws the textured model through firstObject's BasicEffects,
                                // with an alpha that rises as construction progresses.
                                if (currentObject.percentBuilt < 100.0f)
                                {

                                    BlendState myBlendState = new BlendState();
                                    myBlendState.ColorSourceBlend = Blend.SourceAlpha;
                                    myBlendState.ColorDestinationBlend = Blend.Zero;
                                    myBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                                    myBlendState.AlphaDestinationBlend = Blend.Zero;
                                    myBlendState.ColorBlendFunction = BlendFunction.Add;
                                    graphicsDevice.BlendState = myBlendState;

                                    // AlphaBlend, which combines the source with One and the
                                    // destination with InverseSourceAlpha, is the blend state in
                                    // effect for this pass.
                                    graphicsDevice.BlendState = BlendState.AlphaBlend;

                                    dSS = new DepthStencilState();
                                    dSS = DepthStencilState.Default;

                                    graphicsDevice.DepthStencilState = dSS;

                                    
                                    foreach (ModelMesh mesh in firstObject.objectModel.Meshes)
                                    {

                                        // These BasicEffects belong to the shared model, so the
                                        // settings made here stay on it for any later draw that
                                        // does not reset them.
                                        foreach (BasicEffect effect in mesh.Effects)
                                        {
                                            // Start value only. buildingTrans is always true
                                            // inside this block, so the formula below sets the
                                            // alpha that is used.
                                            effect.Alpha = currentObject.objectAlpla;
                                            if (buildingTrans == true)
                                            {
                                                // pTS ramps from 0.25 at 0% built up to its cap of 1
                                                // at 18.75%. Example: at 10%, pTS is 0.65 and alpha
                                                // is 0.1*0.5*0.65 = 0.0325; at 50%, alpha is 0.25.
                                                float pTS = ((currentObject.percentBuilt*4.0f) / 100.0f)+0.25f;
                                                if (pTS > 1.0f)
                                                    pTS = 1.0f;
                                                effect.Alpha = (currentObject.percentBuilt/100.0f)*0.50f * pTS;
                                            }
                                            effect.LightingEnabled = true;
                                            effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight; ;
                                            effect.DirectionalLight0.Direction = currentObject.direction;

                                            sunD = currentObject.position - currentObject.currentSystem.Sun.position;
                                            sunD.Normalize();
                                            // The light direction ends as the unit vector from the
                                            // sun toward the weapon, replacing the direction set
                                            // from currentObject.direction.
                                            effect.DirectionalLight0.Direction = sunD;
                                            if (currentObject.typeOfObject != "asteroid")
                                            {
                                                effect.DirectionalLight0.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                                            }
                                            else
                                            {
                                                effect.DirectionalLight0.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                                            }
                                            effect.SpecularPower = 128;
                                            effect.AmbientLightColor = currentObject.ambientColor;
                                            if (currentObject.isDisabled == true)
                                            {
                                                effect.AmbientLightColor = new Vector3(1.0f, 0.0f, 0.0f);
                                            }

                                            effect.TextureEnabled = true;
                                            // The last assignment wins, so this pass's ambient is
                                            // the batch-wide ambientLight.
                                            effect.AmbientLightColor = this.ambientLight;
                                            // Same chain as the instanced transform, preceded by
                                            // the mesh's bone transform, since BasicEffect has no
                                            // instance stream.
                                            effect.World = modelBones[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.wSize) * Matrix.CreateFromYawPitchRoll(currentObject.wSpin.Y, currentObject.wSpin.X, currentObject.wSpin.Z) * Matrix.CreateTranslation(currentObject.wOffset) * Matrix.CreateScale(currentObject.size*currentObject.buildingScale * currentObject.warpScale ) * Matrix.CreateTranslation(currentObject.warpOffset) * Matrix.CreateFromYawPitchRoll(currentObject.weapondDirectionRadians.Y + currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.worldPosition.X, currentObject.worldPosition.Y, currentObject.worldPosition.Z));
                                            effect.View = View;
                                            effect.Projection = Projection;

                                            Viewport view2 = graphicsDevice.Viewport;
                                            // Projects the model's origin through this world
                                            // matrix to screen space to update screenPosition.
                                            Vector3 screen = view2.Project(Vector3.Zero, Projection, View, effect.World);
                                            currentObject.screenPosition.X = screen.X;
                                            currentObject.screenPosition.Y = screen.Y;

                                            // The bounds are strict: a weapon exactly on the left
                                            // or top edge counts as off screen. Type "planet" is
                                            // forced visible below.
                                            if (currentObject.screenPosition.X > 0 && currentObject.screenPosition.X < graphicsDevice.Viewport.Width && currentObject.screenPosition.Y > 0 && currentObject.screenPosition.Y < graphicsDevice.Viewport.Height)
                                            {
                                                currentObject.visible = true;
                                            }
                                            else
                                            {
                                                currentObject.visible = false;
                                            }
                                            if (currentObject.typeOfObject == "planet")
                                                currentObject.visible = true;
                                            // The health bar follows the on-screen test, which is
                                            // repeated for each effect of each mesh; the last one
                                            // evaluated wins.
                                            currentObject.healthBarVisible = currentObject.visible;
                                            // Called once per effect of the mesh, and each call
                                            // draws every part of the mesh.
                                            mesh.Draw();
                                        }
                                    }
                                }

                                // Second pass for the same unfinished weapon. It is untextured,
                                // lit by a fixed pale-yellow ambient and white specular, and its
                                // alpha falls as construction rises, so this overlay fades out
                                // while the textured pass fades in.
                                if (currentObject.percentBuilt < 100.0f)
                                {

                                    BlendState myBlendState = new BlendState();
                                    myBlendState.ColorSourceBlend = Blend.SourceAlpha;
                                    myBlendState.ColorDestinationBlend = Blend.Zero;
                                    myBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                                    myBlendState.AlphaDestinationBlend = Blend.Zero;
                                    myBlendState.ColorBlendFunction = BlendFunction.Add;
                                    // This pass keeps the custom state: the result color is the
                                    // source color times source alpha, and the destination is
                                    // weighted by zero.
                                    graphicsDevice.BlendState = myBlendState;

                                    dSS = new DepthStencilState();
                                    dSS = DepthStencilState.Default;

                                    graphicsDevice.DepthStencilState = dSS;

                                    foreach (ModelMesh mesh in firstObject.objectModel.Meshes)
                                    {

                                        foreach (BasicEffect effect in mesh.Effects)
                                        {
                                            if (buildingTrans == true)
                                            {
                                                float pTS = ((currentObject.percentBuilt * 4.0f) / 100.0f) + 0.25f;
                                                if (pTS > 1.0f)
                                                    pTS = 1.0f;
                                                // Example: at 10% built, alpha is 0.9*0.5*0.65 =
                                                // 0.2925. At 50% it equals the first pass at 0.25.
                                                // The block never runs at 100%, where the formula
                                                // would give 0.
                                                effect.Alpha = ((100.0f-currentObject.percentBuilt)/100.0f)*0.50f * pTS;
                                            }
                                            effect.LightingEnabled = true;
                                            effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight; ;
                                            effect.DirectionalLight0.Direction = currentObject.direction;

                                            sunD = currentObject.position - currentObject.currentSystem.Sun.position;
                                            sunD.Normalize();
                                            effect.DirectionalLight0.Direction = sunD*1.5f;
                                            effect.DirectionalLight0.SpecularColor = new Vector3(1.0f, 1.0f, 1.0f);
                                            effect.SpecularPower = 128;
                                            effect.AmbientLightColor = currentObject.ambientColor*currentObject.ambientLightStrength; ;
                                            if (currentObject.isDisabled == true)
                                            {
                                                effect.AmbientLightColor = new Vector3(1.0f, 0.0f, 0.0f);
                                            }

                                            effect.TextureEnabled = false;
                                            // The final ambient for this pass is fixed at
                                            // (1,1,0.8), overriding the earlier assignments.
                                            effect.AmbientLightColor = new Vector3(1.0f, 1.0f, 0.8f);

                                            effect.World = modelBones[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.wSize) * Matrix.CreateFromYawPitchRoll(currentObject.wSpin.Y, currentObject.wSpin.X, currentObject.wSpin.Z) * Matrix.CreateTranslation(currentObject.wOffset) * Matrix.CreateScale(currentObject.size * currentObject.buildingScale * currentObject.warpScale) * Matrix.CreateTranslation(currentObject.warpOffset) * Matrix.CreateFromYawPitchRoll(currentObject.weapondDirectionRadians.Y + currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.worldPosition.X, currentObject.worldPosition.Y, currentObject.worldPosition.Z));
                                            effect.View = View;
                                            effect.Projection = Projection;

                                            Viewport view2 = graphicsDevice.Viewport;
                                            Vector3 screen = view2.Project(Vector3.Zero, Projection, View, effect.World);
                                            currentObject.screenPosition.X = screen.X;
                                            currentObject.screenPosition.Y = screen.Y;

                                            if (currentObject.screenPosition.X > 0 && currentObject.screenPosition.X < graphicsDevice.Viewport.Width && currentObject.screenPosition.Y > 0 && currentObject.screenPosition.Y < graphicsDevice.Viewport.Height)
                                            {
                                                currentObject.visible = true;
                                            }
                                            else
                                            {
                                                currentObject.visible = false;
                                            }
                                            if (currentObject.typeOfObject == "planet")
                                                currentObject.visible = true;

                                            currentObject.healthBarVisible = currentObject.visible;
                                            mesh.Draw();
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // Restores default depth and opaque blending after any under-construction passes,
            // before the instanced batch is drawn.
            dSS = new DepthStencilState();
            dSS = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = dSS;

            graphicsDevice.BlendState = BlendState.Opaque;
            {

                // Fallback green used when no player's factionName equals the owner; when several
                // entries match, the last one wins.
                Vector3 color3 = new Vector3(0, 1.0f, 0);
                {

                    for (int k = 0; k < game.level1.players.Count; k++)
                    {
                        if (game.level1.players[k].factionName == firstObject.owner)
                        {
                            // Example: a player color of (255,128,0) becomes about (1,0.5,0).
                            color3 = new Vector3((float)game.level1.players[k].color.R / 255.0f, (float)game.level1.players[k].color.G / 255.0f, (float)game.level1.players[k].color.B / 255.0f);
                            // Only the exact string "On" enables replacement colors. The 0-255
                            // result is rescaled to 0-1.
                            if (game.gameSettings.colorReplacement == "On")
                            {
                                Vector3 replacementColor = GetReplacementColorV(game, game.level1.players[k]);
                                color3 = new Vector3((float)replacementColor.X / 255.0f, (float)replacementColor.Y / 255.0f, (float)replacementColor.Z / 255.0f);
                            }
                        }

                    }




                    // Texture selection. "n" defers to the owner object's string: "e1" picks
                    // frigateTexture, "u1" picks unionTexture, and anything else, or a missing
                    // owner object, picks the model's own texture. A string of "u1" on the weapon
                    // picks unionTexture, and any other string picks frigateTexture.
                    if (firstObject.objectTextureString == "n")
                    {

                        if (firstObject.ownerObject != null)
                        {
                            if (firstObject.ownerObject.objectTextureString == "e1")
                            {
                                this.DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, frigateTexture, false, color3, true);
                            }
                            else if (firstObject.ownerObject.objectTextureString == "u1")
                            {
                                this.DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, unionTexture, false, color3, true);
                            }
                            else
                            {
                                // Uses the texture stored on the first effect of the first mesh;
                                // the cast requires that effect to be a BasicEffect and throws
                                // InvalidCastException otherwise.
                                this.DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, ((BasicEffect)firstObject.objectModel.Meshes[0].Effects[0]).Texture, false, color3, true);
                            }
                        }
                        else
                        {
                            this.DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, ((BasicEffect)firstObject.objectModel.Meshes[0].Effects[0]).Texture, false, color3, true);
                        }
                    }
                    else if (firstObject.objectTextureString == "u1")
                    {
                        this.DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, unionTexture, false, color3, true);
                    }
                    else
                    {
                        this.DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, frigateTexture, false, color3, true);
                    }
                }
            }

        }

        /// <summary>
        /// Draws the glass layer of the weapons that match objectInfo's type and owner as one
        /// alpha-blended instanced batch with firstObject's glassModel. Unlike the main pass,
        /// unfinished weapons are included at full transform. Every instance gets the same color,
        /// and reColor is on, so the shader receives the owner's color.
        /// </summary>
        public virtual void DrawEveryInstanceOfWeaponGlass(VisibleObjectData objectInfo, List<Weapon> weaponList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool instanceFound = false;
            // Same first-match search by type and owner as the main weapon pass.
            for (int i = 0; i < weaponList.Count; i++)
            {
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    if (weaponList[i].owner == objectInfo.owner)
                    {
                        firstObject = weaponList[i];
                        instanceFound = true;
                        i = weaponList.Count;
                    }

                }
            }
            if (instanceFound == false)
                return;

            // A type without a glass model skips this pass entirely.
            if (firstObject.glassModel == null)
                return;

            instanceCounter = 0;

            // Counts every visible match whatever its percentBuilt, the same filter the fill scan
            // below uses.
            for (int i = 0; i < weaponList.Count; i++)
            {
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    if (weaponList[i].owner == objectInfo.owner)
                    {
                        if (weaponList[i].weaponsVisible == true)
                        {
                            instanceCounter++;
                        }
                    }
                }
            }
            if (instanceCounter == 0)
                return;

            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);


            BlendState myBlendState3 = new BlendState();
            DepthStencilState dSS = new DepthStencilState();
            Matrix[] modelBones = new Matrix[firstObject.glassModel.Bones.Count];
            firstObject.glassModel.CopyAbsoluteBoneTransformsTo(modelBones);

            dSS = new DepthStencilState();
            dSS = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = dSS;

            graphicsDevice.BlendState = BlendState.AlphaBlend;


            // Alpha blending with default depth, so glass both tests and writes depth.
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            dSS = new DepthStencilState();
            dSS = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = dSS;

            instanceCounter = 0;
            for (int i = 0; i < weaponList.Count; i++)
            {
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    if (weaponList[i].owner == objectInfo.owner)
                    {
                        if (weaponList[i].weaponsVisible == true)
                        {
                            currentObject = weaponList[i];

                            if (firstObject.glassModel != null)
                            {
                                if (currentObject.percentBuilt < 100.0f)
                                {
                                    // Example: percentBuilt 25 gives drawTransparentAlpha 0.25;
                                    // the glass transform itself does not depend on it.
                                    currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100.0f;
                                }
                                this.diffuseLight = currentObject.color;

                                Vector3 sunD = currentObject.position - currentObject.currentSystem.Sun.position;
                                sunD.Normalize();

                                this.diffuseLight = firstObject.currentSystem.systemLight;
                                this.ambientLight = firstObject.currentSystem.systemLightA;

                                // Same transform chain as the main weapon pass, so the glass lines
                                // up over the weapon model.
                                instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.wSize) * Matrix.CreateFromYawPitchRoll(currentObject.wSpin.Y, currentObject.wSpin.X, currentObject.wSpin.Z) * Matrix.CreateTranslation(currentObject.wOffset) * Matrix.CreateScale(currentObject.size * currentObject.buildingScale * currentObject.warpScale) * Matrix.CreateTranslation(currentObject.warpOffset) * Matrix.CreateFromYawPitchRoll(currentObject.weapondDirectionRadians.Y + currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.worldPosition.X, currentObject.worldPosition.Y, currentObject.worldPosition.Z));
                                colorArray[instanceCounter] = new Color(1, 1, 1, 255);
                                instanceCounter++;
                            }
                        }
                    }
                }
            }
            {

                // Fallback green when no player entry matches firstObject's owner; otherwise the
                // color comes from the last match, as in the main pass.
                Vector3 color3 = new Vector3(0, 1.0f, 0);

                for (int k = 0; k < game.level1.players.Count; k++)
                {
                    if (game.level1.players[k].factionName == firstObject.owner)
                    {
                        color3 = new Vector3((float)game.level1.players[k].color.R / 255.0f, (float)game.level1.players[k].color.G / 255.0f, (float)game.level1.players[k].color.B / 255.0f);
                        if (game.gameSettings.colorReplacement == "On")
                        {
                            Vector3 replacementColor = GetReplacementColorV(game, game.level1.players[k]);
                            color3 = new Vector3((float)replacementColor.X / 255.0f, (float)replacementColor.Y / 255.0f, (float)replacementColor.Z / 255.0f);
                        }
                    }

                }

                // Lighting for the batch comes from firstObject's system.
                this.diffuseLight = firstObject.currentSystem.systemLight;
                this.ambientLight = firstObject.currentSystem.systemLightA;
                // These type names select unionTextureGlass, and every other type uses
                // frigateTextureGlass; a type that should use the union glass texture must be
                // added to this list.
                if (objectInfo.type == ("shotgunLaser1") || objectInfo.type == ("plasmaTurret3UBase") || objectInfo.type == ("shotgunLaser2") || objectInfo.type == ("shotgunLaser3") || objectInfo.type == ("boostersU") || objectInfo.type == ("boostersU2") || objectInfo.type == ("shotgunLaser4") || objectInfo.type == ("plasmaTurret1UBase") || objectInfo.type == "UCruiserWheel" || objectInfo.type == ("FWWeaponPlasma1Base") || objectInfo.type == ("FWWeaponShotgun1") || objectInfo.type == ("FWWeaponPlasma2Base") || objectInfo.type == ("FWWeaponShotgun2") || objectInfo.type == ("scannerU") || objectInfo.type == "scannerDishU")
                {
                    this.DrawModelHardwareInstancing(firstObject.glassModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, unionTextureGlass, true, color3, true);
                }
                else
                {
                    this.DrawModelHardwareInstancing(firstObject.glassModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, frigateTextureGlass, true, color3, true);
                }
            }

        }

        /// <summary>
        /// Draws a translucent layer for one weapon type across all owners. The first match by type
        /// alone supplies the model. Every visible weapon of that type is batched with a color
        /// scaled by its objectAlpla, and the batch is drawn with Transparency 0.2 and no specular.
        /// Two particle types instead have each weapon in the list draw itself.
        /// </summary>
        public virtual void DrawEveryInstanceOfWeaponAlpha(VisibleObjectData objectInfo, List<Weapon> weaponList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool instanceFound = false;
            for (int i = 0; i < weaponList.Count; i++)
            {
                // The owner is not checked here or in the scans below, unlike the other weapon
                // passes.
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    firstObject = weaponList[i];
                    instanceFound = true;
                    i = weaponList.Count;


                }
            }
            if (instanceFound == false)
                return;

            if (firstObject.objectModel == null)
                return;

            instanceCounter = 0;

            // Counting scan over type and visibility only, mirroring the fill scan.
            for (int i = 0; i < weaponList.Count; i++)
            {
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    if (weaponList[i].weaponsVisible == true)
                    {
                        instanceCounter++;
                    }
                }
            }
            if (instanceCounter == 0)
                return;

            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);

            BlendState myBlendState = new BlendState();
            DepthStencilState dSS = new DepthStencilState();
            Matrix[] modelBones = new Matrix[firstObject.objectModel.Bones.Count];
            firstObject.objectModel.CopyAbsoluteBoneTransformsTo(modelBones);

            {
                myBlendState.ColorSourceBlend = Blend.SourceAlpha;
                myBlendState.ColorDestinationBlend = Blend.Zero;
                myBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                myBlendState.AlphaDestinationBlend = Blend.Zero;
                myBlendState.ColorBlendFunction = BlendFunction.Add;
                // The blended color is the source color times source alpha; the destination is
                // weighted by zero.
                graphicsDevice.BlendState = myBlendState;
                dSS = new DepthStencilState();
                dSS = DepthStencilState.DepthRead;
                // DepthRead tests against existing depth without writing it, so these layers do
                // not hide anything drawn after them.
                graphicsDevice.DepthStencilState = dSS;
            }

            instanceCounter = 0;
            for (int i = 0; i < weaponList.Count; i++)
            {
                if (weaponList[i].typeOfObject == objectInfo.type)
                {
                    if (weaponList[i].weaponsVisible == true)
                    {
                        currentObject = weaponList[i];

                        if (firstObject.objectModel != null)
                        {
                            if (currentObject.percentBuilt < 100.0f)
                            {
                                currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100.0f;
                            }
                            this.diffuseLight = currentObject.color;

                            Vector3 sunD = currentObject.position - currentObject.currentSystem.Sun.position;
                            sunD.Normalize();

                            this.diffuseLight = firstObject.currentSystem.systemLight;
                            this.ambientLight = firstObject.currentSystem.systemLightA;

                            instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.wSize) * Matrix.CreateFromYawPitchRoll(currentObject.wSpin.Y, currentObject.wSpin.X, currentObject.wSpin.Z) * Matrix.CreateTranslation(currentObject.wOffset) * Matrix.CreateScale(currentObject.size * currentObject.buildingScale * currentObject.warpScale) * Matrix.CreateTranslation(currentObject.warpOffset) * Matrix.CreateFromYawPitchRoll(currentObject.weapondDirectionRadians.Y + currentObject.directionRadians.Y, currentObject.directionRadians.X, currentObject.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.worldPosition.X, currentObject.worldPosition.Y, currentObject.worldPosition.Z));
                            // The float overload with premultiplied channels: objectAlpla 0.5
                            // gives about (127,127,127,127) in bytes, and 1 gives opaque white.
                            colorArray[instanceCounter] = new Color(1.0f * currentObject.objectAlpla, 1.0f * currentObject.objectAlpla, 1.0f * currentObject.objectAlpla, currentObject.objectAlpla);
                            
                            instanceCounter++;

                        }
                    }
                }
            }
            {

                Vector3 color3 = new Vector3(0, 1.0f, 0);

                // The team color comes from the owner of the first weapon of this type, even
                // though the batch can include other owners.
                for (int k = 0; k < game.level1.players.Count; k++)
                {
                    if (game.level1.players[k].factionName == firstObject.owner)
                    {
                        color3 = new Vector3((float)game.level1.players[k].color.R / 255.0f, (float)game.level1.players[k].color.G / 255.0f, (float)game.level1.players[k].color.B / 255.0f);
                        if (game.gameSettings.colorReplacement == "On")
                        {
                            Vector3 replacementColor = GetReplacementColorV(game, game.level1.players[k]);
                            color3 = new Vector3((float)replacementColor.X / 255.0f, (float)replacementColor.Y / 255.0f, (float)replacementColor.Z / 255.0f);
                        }
                    }

                }

                this.diffuseLight = firstObject.currentSystem.systemLight;
                this.ambientLight = firstObject.currentSystem.systemLightA;

                // For these two types no batch is drawn. Every weapon in weaponList, whatever its
                // type or visibility, draws itself through Draw, and then the method returns.
                if (objectInfo.type == ("superLaserRingParticles") || objectInfo.type == ("superLaserRingParticlesInner"))
                {

                    for (int i = 0; i < weaponList.Count; i++)
                    {
                        weaponList[i].Draw(gameTime, graphicsDevice, View, Projection);
                    }
                    return;
                }
                // Drawn at Transparency 0.2 with no specular, using the texture stored on the
                // model's first BasicEffect.
                this.DrawModelHardwareInstancing(firstObject.objectModel, modelBones, instanceTransforms, colorArray, View, Projection, 0.2f, ((BasicEffect)firstObject.objectModel.Meshes[0].Effects[0]).Texture, false, color3, false);
            }

        }


        /// <summary>
        /// Draws one instanced batch of connectingTubeModel for the tubes whose owning module
        /// belongs to objectInfo's owner and lies within the view distance. Each tube is placed at
        /// its tubeModule and turned by yaw only, along the horizontal direction from tubeNode to
        /// tubeModule. The module's connectingTube fields are updated as a side effect.
        /// </summary>
        public virtual void DrawEveryInstanceOfTubes(VisibleObjectData objectInfo, List<TubeObject> tubeList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool instanceFound = false;
            for (int i = 0; i < tubeList.Count; i++)
            {
                // Tubes match on their owning module's owner only; there is no type filter.
                if (tubeList[i].ownerObject.owner == objectInfo.owner)
                {
                    instanceFound = true;
                    i = tubeList.Count;
                }
            }
            if (instanceFound == false)
                return;

            instanceCounter = 0;


            for (int i = 0; i < tubeList.Count; i++)
            {
                float distanceD = Vector3.Distance(game.cameraPosition, tubeList[i].ownerObject.position);
                // Distance cull: a tube is kept when its module is nearer the camera than
                // unitsViewSlider, or always when the slider is 4000000 or more. Example: with a
                // slider of 5000, a module 4999 away is kept and one 5000 away is dropped.
                bool zDraw = distanceD < game.gameSettings.unitsViewSlider || game.gameSettings.unitsViewSlider >= 4000000.0f;
                if (tubeList[i].ownerObject.owner == objectInfo.owner)
                {
                    if (zDraw == true)
                        instanceCounter++;
                }
            }

            if (instanceCounter == 0)
                return;

                // Exact-size arrays, because their Length becomes the instance count of the draw.
                Array.Resize(ref instanceTransforms, instanceCounter);
                Array.Resize(ref colorArray, instanceCounter);


                BlendState myBlendState3 = new BlendState();
                DepthStencilState dSS = new DepthStencilState();
                // All tubes share connectingTubeModel, which is used here without a null check.
                Matrix[] modelBones = new Matrix[this.connectingTubeModel.Bones.Count];
                this.connectingTubeModel.CopyAbsoluteBoneTransformsTo(modelBones);

                {
                    dSS = new DepthStencilState();
                    dSS = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = dSS;

                    graphicsDevice.BlendState = BlendState.Opaque;
                }

                // This local shadows the currentObject field. It ends as the last module processed
                // and supplies the owner and lighting for the batch.
                MainBuildingModule currentObject = new MainBuildingModule();

                instanceCounter = 0;
                for (int i = 0; i < tubeList.Count; i++)
                {
                    float distanceD = Vector3.Distance(game.cameraPosition, tubeList[i].ownerObject.position);
                    bool zDraw = distanceD < game.gameSettings.unitsViewSlider || game.gameSettings.unitsViewSlider >= 4000000.0f;

                    if (tubeList[i].ownerObject.owner == objectInfo.owner)
                    {
                        if (zDraw == true)
                        {

                            currentObject = tubeList[i].ownerObject;

                            if (currentObject.percentBuilt < 100.0f)
                            {
                                currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100.0f;
                            }
                            Vector3 pushT = new Vector3(0.0f, 0.0f, 0.0f);
                            Vector3 diffpush = Vector3.Subtract(tubeList[i].tubeModule.position, tubeList[i].tubeNode.position);
                            diffpush.Normalize();
                            // The yaw comes from the horizontal part of the node-to-module
                            // direction. CreateFromYawPitchRoll turns +X into (cos y, 0, -sin y),
                            // and y = Atan2(-z, x) makes that equal (x, 0, z). Example: direction
                            // (0,0,-1) gives y = π/2, and (1,0,0) gives 0.
                            pushT.Y = (float)Math.Atan2(-diffpush.Z, diffpush.X);
                            // The tube sits at the module end. The placement is written back onto
                            // connectingTube, so other readers of those fields see the same
                            // values.
                            currentObject.connectingTube.position = tubeList[i].tubeModule.position;
                            currentObject.connectingTube.directionRadians.Y = pushT.Y;
                            // A tube counts as disabled when its module is disabled or low on
                            // power.
                            currentObject.connectingTube.isDisabled = currentObject.isDisabled || currentObject.lowPower;
                            currentObject.connectingTube.ambientColor = new Vector3(1.0f,1.0f,1.0f);

                            this.diffuseLight = currentObject.color;

                            Vector3 sunD = currentObject.position - currentObject.currentSystem.Sun.position;
                            sunD.Normalize();

                            this.diffuseLight = currentObject.currentSystem.systemLight;
                       
                        this.ambientLight = currentObject.currentSystem.systemLightA;

                            // Scale, then rotation with yaw from the value above and pitch and
                            // roll from connectingTube, then translation to tubeModule's position
                            // plus warpOffset.
                            instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.connectingTube.size) * Matrix.CreateFromYawPitchRoll(currentObject.connectingTube.directionRadians.Y, currentObject.connectingTube.directionRadians.X, currentObject.connectingTube.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.connectingTube.position.X, currentObject.connectingTube.position.Y, currentObject.connectingTube.position.Z)+currentObject.connectingTube.warpOffset);
                            colorArray[instanceCounter] = new Color(1, 1, 1, 255);
                            instanceCounter++;
                        }
                    }
                }
                {

                    Vector3 color3 = new Vector3(0, 1.0f, 0);

                    for (int k = 0; k < game.level1.players.Count; k++)
                    {
                        // The owner comes from the last module processed, which equals
                        // objectInfo's owner by the filter above.
                        if (game.level1.players[k].factionName == currentObject.owner)
                        {
                            color3 = new Vector3((float)game.level1.players[k].color.R / 255.0f, (float)game.level1.players[k].color.G / 255.0f, (float)game.level1.players[k].color.B / 255.0f);
                            if (game.gameSettings.colorReplacement == "On")
                            {
                                Vector3 replacementColor = GetReplacementColorV(game, game.level1.players[k]);
                                color3 = new Vector3((float)replacementColor.X / 255.0f, (float)replacementColor.Y / 255.0f, (float)replacementColor.Z / 255.0f);
                            }
                        }

                    }

                    //Drawn with normal tube texture.
                    if (instanceCounter > 0)
                    {
                        // instanceCounter is at least 1 here, because the counting scan returned
                        // on zero and both scans share the filter. Lighting comes from the last
                        // module's system.
                        this.diffuseLight = currentObject.currentSystem.systemLight;

                        this.ambientLight = currentObject.currentSystem.systemLightA;
                        this.DrawModelHardwareInstancing(this.connectingTubeModel, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, frigateTexture, false, color3, true);
                    }
                }

        }


        /// <summary>
        /// Glass layer for the same tubes, alpha-blended with reColor on. Tubes of disabled or
        /// low-power modules get scale 0 and a black color, so they collapse out of this batch and
        /// show only in DrawEveryInstanceOfTubesGlassDisabled. Each module's player entry is cached
        /// here to set the tube's ambientColor.
        /// </summary>
        public virtual void DrawEveryInstanceOfTubesGlass(VisibleObjectData objectInfo, List<TubeObject> tubeList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool instanceFound = false;
            for (int i = 0; i < tubeList.Count; i++)
            {
                if (tubeList[i].ownerObject.owner == objectInfo.owner)
                {
                    instanceFound = true;
                    i = tubeList.Count;
                }
            }
            if (instanceFound == false)
                return;

            instanceCounter = 0;


            for (int i = 0; i < tubeList.Count; i++)
            {
                float distanceD = Vector3.Distance(game.cameraPosition, tubeList[i].ownerObject.position);
                bool zDraw = distanceD < game.gameSettings.unitsViewSlider || game.gameSettings.unitsViewSlider >= 4000000.0f;
                if (tubeList[i].ownerObject.owner == objectInfo.owner)
                {
                    if (zDraw == true)
                        instanceCounter++;
                }
            }

            if (instanceCounter == 0)
                return;

            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);


            BlendState myBlendState3 = new BlendState();
            DepthStencilState dSS = new DepthStencilState();
            Matrix[] modelBones = new Matrix[this.connectingTubeModelGlass.Bones.Count];
            this.connectingTubeModelGlass.CopyAbsoluteBoneTransformsTo(modelBones);

            {
                dSS = new DepthStencilState();
                dSS = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = dSS;

                graphicsDevice.BlendState = BlendState.AlphaBlend;
            }

            MainBuildingModule currentObject = new MainBuildingModule();

            instanceCounter = 0;
            for (int i = 0; i < tubeList.Count; i++)
            {
                float distanceD = Vector3.Distance(game.cameraPosition, tubeList[i].ownerObject.position);
                bool zDraw = distanceD < game.gameSettings.unitsViewSlider || game.gameSettings.unitsViewSlider >= 4000000.0f;

                if (tubeList[i].ownerObject.owner == objectInfo.owner)
                {
                    if (zDraw == true)
                    {

                        currentObject = tubeList[i].ownerObject;

                        if (currentObject.percentBuilt < 100.0f)
                        {
                            currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100.0f;
                        }
                        Vector3 pushT = new Vector3(0.0f, 0.0f, 0.0f);
                        Vector3 diffpush = Vector3.Subtract(tubeList[i].tubeModule.position, tubeList[i].tubeNode.position);
                        diffpush.Normalize();
                        pushT.Y = (float)Math.Atan2(-diffpush.Z, diffpush.X);
                        currentObject.connectingTube.position = tubeList[i].tubeModule.position;
                        currentObject.connectingTube.directionRadians.Y = pushT.Y;
                        currentObject.connectingTube.isDisabled = currentObject.isDisabled || currentObject.lowPower;

                        if (currentObject.owner != null)
                        {
                            if (currentObject.tubePlayerData == null)
                            {//unsynced with game, server null ref attempt.
                                // The player entry is looked up by owner once and cached on the
                                // module. A null result leaves ambientColor unchanged, and the
                                // lookup is tried again on the next call.
                                currentObject.tubePlayerData = game.level1.getPlayerData(currentObject.owner);

                            }
                            // Example: a player color of (255,0,0) gives an ambientColor of
                            // (1,0,0).
                            if (currentObject.tubePlayerData != null)
                                currentObject.connectingTube.ambientColor = new Vector3(currentObject.tubePlayerData.color.R / 255.0f, currentObject.tubePlayerData.color.G / 255.0f, currentObject.tubePlayerData.color.B / 255.0f);
                        }

                        this.diffuseLight = currentObject.color;

                        Vector3 sunD = currentObject.position - currentObject.currentSystem.Sun.position;
                        sunD.Normalize();

                        this.diffuseLight = currentObject.currentSystem.systemLight;

                        this.ambientLight = currentObject.currentSystem.systemLightA;

                        currentObject.connectingTube.isDisabled = currentObject.isDisabled || currentObject.lowPower;

                        // Example: a working tube keeps scale size*1 and a color taken from the
                        // system ambient. A disabled one gets scale 0, which shrinks every vertex
                        // onto its translation point, and a black color.
                        float disableS = 1.0f;
                        if (currentObject.connectingTube.isDisabled == true)
                        {
                            // ambientLight is overwritten only to build this instance's color; it
                            // is reset from the system before the draw below.
                            this.ambientLight = new Vector3(0, 0, 0);
                            disableS = 0.0f;
                        }

                        instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.connectingTube.size*disableS) * Matrix.CreateFromYawPitchRoll(currentObject.connectingTube.directionRadians.Y, currentObject.connectingTube.directionRadians.X, currentObject.connectingTube.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.connectingTube.position.X, currentObject.connectingTube.position.Y, currentObject.connectingTube.position.Z) + currentObject.connectingTube.warpOffset);
                        // Float overload: ambient channels in 0-1 map to bytes, and the 255 alpha
                        // saturates to opaque. Example: systemLightA (0.25,0.25,0.25) gives
                        // roughly (64,64,64,255).
                        colorArray[instanceCounter] = new Color(ambientLight.X, ambientLight.Y, ambientLight.Z, 255);
                        instanceCounter++;

                    }
                }
            }
            {

                Vector3 color3 = new Vector3(0, 1.0f, 0);

                for (int k = 0; k < game.level1.players.Count; k++)
                {
                    if (game.level1.players[k].factionName == currentObject.owner)
                    {
                        color3 = new Vector3((float)game.level1.players[k].color.R / 255.0f, (float)game.level1.players[k].color.G / 255.0f, (float)game.level1.players[k].color.B / 255.0f);
                        if (game.gameSettings.colorReplacement == "On")
                        {
                            Vector3 replacementColor = GetReplacementColorV(game, game.level1.players[k]);
                            color3 = new Vector3((float)replacementColor.X / 255.0f, (float)replacementColor.Y / 255.0f, (float)replacementColor.Z / 255.0f);
                        }
                    }

                }

                //Drawn with normal tube texture.
                if (instanceCounter > 0)
                {
                    this.diffuseLight = currentObject.currentSystem.systemLight;
                    this.ambientLight = currentObject.currentSystem.systemLightA;
                    // The glass tube batch uses frigateTextureGlass with reColor on and the
                    // owner's color.
                    this.DrawModelHardwareInstancing(this.connectingTubeModelGlass, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, frigateTextureGlass, true, color3, true);

                }
            }

        }



        /// <summary>
        /// Counterpart of the glass tube pass. Scale is 1 only for tubes of disabled or low-power
        /// modules and 0 for the rest, so only those tubes appear, with black instance colors and a
        /// zero playerColor.
        /// </summary>
        public virtual void DrawEveryInstanceOfTubesGlassDisabled(VisibleObjectData objectInfo, List<TubeObject> tubeList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool instanceFound = false;
            for (int i = 0; i < tubeList.Count; i++)
            {
                if (tubeList[i].ownerObject.owner == objectInfo.owner)
                {
                    instanceFound = true;
                    i = tubeList.Count;
                }
            }
            if (instanceFound == false)
                return;

            instanceCounter = 0;


            for (int i = 0; i < tubeList.Count; i++)
            {
                float distanceD = Vector3.Distance(game.cameraPosition, tubeList[i].ownerObject.position);
                bool zDraw = distanceD < game.gameSettings.unitsViewSlider || game.gameSettings.unitsViewSlider >= 4000000.0f;
                if (tubeList[i].ownerObject.owner == objectInfo.owner)
                {
                    if (zDraw == true)
                        instanceCounter++;
                }
            }

            if (instanceCounter == 0)
                return;

            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);


            BlendState myBlendState3 = new BlendState();
            DepthStencilState dSS = new DepthStencilState();
            Matrix[] modelBones = new Matrix[this.connectingTubeModelGlass.Bones.Count];
            this.connectingTubeModelGlass.CopyAbsoluteBoneTransformsTo(modelBones);

            {
                dSS = new DepthStencilState();
                dSS = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = dSS;

                graphicsDevice.BlendState = BlendState.AlphaBlend;
            }

            MainBuildingModule currentObject = new MainBuildingModule();

            instanceCounter = 0;
            for (int i = 0; i < tubeList.Count; i++)
            {
                float distanceD = Vector3.Distance(game.cameraPosition, tubeList[i].ownerObject.position);
                bool zDraw = distanceD < game.gameSettings.unitsViewSlider || game.gameSettings.unitsViewSlider >= 4000000.0f;

                if (tubeList[i].ownerObject.owner == objectInfo.owner)
                {
                    if (zDraw == true)
                    {

                        currentObject = tubeList[i].ownerObject;

                        if (currentObject.percentBuilt < 100.0f)
                        {
                            currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100.0f;
                        }
                        Vector3 pushT = new Vector3(0.0f, 0.0f, 0.0f);
                        Vector3 diffpush = Vector3.Subtract(tubeList[i].tubeModule.position, tubeList[i].tubeNode.position);
                        diffpush.Normalize();
                        pushT.Y = (float)Math.Atan2(-diffpush.Z, diffpush.X);
                        currentObject.connectingTube.position = tubeList[i].tubeModule.position;
                        currentObject.connectingTube.directionRadians.Y = pushT.Y;
                        currentObject.connectingTube.isDisabled = currentObject.isDisabled || currentObject.lowPower;

                        if (currentObject.owner != null)
                        {
                            if (currentObject.tubePlayerData == null)
                            {//unsynced with game, server null ref attempt.
                                currentObject.tubePlayerData = game.level1.getPlayerData(currentObject.owner);

                            }
                            if (currentObject.tubePlayerData != null)
                                currentObject.connectingTube.ambientColor = new Vector3(currentObject.tubePlayerData.color.R / 255.0f, currentObject.tubePlayerData.color.G / 255.0f, currentObject.tubePlayerData.color.B / 255.0f);
                        }

                        this.diffuseLight = currentObject.color;

                        Vector3 sunD = currentObject.position - currentObject.currentSystem.Sun.position;
                        sunD.Normalize();

                        this.diffuseLight = currentObject.currentSystem.systemLight;

                        this.ambientLight = currentObject.currentSystem.systemLightA;

                        currentObject.connectingTube.isDisabled = currentObject.isDisabled || currentObject.lowPower;

                        // Inverse of the glass tube pass: the default of 0 hides working tubes,
                        // and disabled ones are drawn full size.
                        float disableS = 0.0f;
                        if (currentObject.connectingTube.isDisabled == true)
                        {
                            this.ambientLight = new Vector3(0, 0, 0);
                            disableS = 1.0f;
                        }

                        instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.connectingTube.size * disableS) * Matrix.CreateFromYawPitchRoll(currentObject.connectingTube.directionRadians.Y, currentObject.connectingTube.directionRadians.X, currentObject.connectingTube.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.connectingTube.position.X, currentObject.connectingTube.position.Y, currentObject.connectingTube.position.Z) + currentObject.connectingTube.warpOffset);
                        // For a disabled tube the ambient was just zeroed, so its instance color
                        // is opaque black.
                        colorArray[instanceCounter] = new Color(ambientLight.X, ambientLight.Y, ambientLight.Z, 255);
                        instanceCounter++;

                    }
                }
            }
            {

                // A zero color goes to the shader as playerColor, unlike the other batches, which
                // pass the owner's color.
                Vector3 color3 = new Vector3(0, 0.0f, 0);

                //Drawn with normal tube texture.
                if (instanceCounter > 0)
                {
                    this.diffuseLight = currentObject.currentSystem.systemLight;
                    this.ambientLight = currentObject.currentSystem.systemLightA;
                    // Same model, texture and reColor setting as the glass tube batch, so the two
                    // passes draw complementary sets of tubes.
                    this.DrawModelHardwareInstancing(this.connectingTubeModelGlass, modelBones, instanceTransforms, colorArray, View, Projection, 1.0f, frigateTextureGlass, true, color3, true);

                }
            }

        }
    }
}
