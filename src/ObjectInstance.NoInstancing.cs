/*
 * Draws every live object of one type one by one with BasicEffect rather than hardware instancing.
 * Ids in idList are resolved through game.FindObjectWithIndex and skipped when not found or when
 * their typeOfObject differs from objectInfo.type. The first match supplies the model and bone
 * transforms for the whole batch. Each later match is drawn with that model in up to five passes:
 * textured hull, untextured construction overlay, weapons, player-coloured selection ring and
 * optional vertical cylinders. Blend and depth-stencil states are changed per pass and are left as
 * the last pass set them when the method returns.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class ObjectInstance
    {
        public List<VisibleObjectData> visibleObjectDataList = new List<VisibleObjectData>();
        /// <summary>
        /// Overwritten at the start of each batch with the first matched object's system lighting;
        /// the per-mesh effects below take their light from the current object's system and ambient
        /// colour.
        /// </summary>
        public Vector3 diffuseLight = new Vector3(1, 1, 1);
        public Vector3 ambientLight = new Vector3(.25f, .25f, .25f);
        private string lastTextureLoaded = "null";
        public float expandAmount = 10;

        /// <summary>
        /// Lays out 64 bytes per instance: four Vector4 elements at offsets 0, 16, 32 and 48 under
        /// BlendWeight usages 0 to 3, enough for one 4x4 matrix.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration(new VertexElement[]
        {
            new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0),
            new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 1),
            new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 2),
            new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 3)
        });
        /// <summary>
        /// Lays out a single packed Color of 4 bytes per instance.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration(new VertexElement[]
        {
            new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0)
        });

        /// <summary>
        /// Draws all objects in idList whose type matches objectInfo.type, using the model of the
        /// first such object for every one of them. game must be non-null, since it is used to
        /// resolve ids before any other check.
        /// </summary>
        public virtual void DrawEveryInstanceOfNoInstancing(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        { 
            // A first scan only locates a matching object; nothing is drawn until one is found.
            bool foundObject = false;
            for (int i1 = 0; i1 < idList.Count; i1++)
            {   
                int j1 = game.FindObjectWithIndex(idList[i1]);
                if (j1 != -1 && game.ActiveObjects[j1].typeOfObject == objectInfo.type)
                {
                    this.firstObject = game.ActiveObjects[j1];
                    foundObject = true;
                    // Setting the index to the list count ends the scan at the first match.
                    i1 = idList.Count;
                }
            }
            // With no matching id the method returns before it changes any device state.
            if (!foundObject) { return; }

            BlendState bs = new BlendState();
            DepthStencilState dss = new DepthStencilState();

            // Every matched object is drawn with this model, so objects of one type are expected
            // to share their model.
            this.currentModel = this.firstObject.objectModel;
            this.diffuseLight = this.firstObject.currentSystem.systemLight;
            this.ambientLight = this.firstObject.currentSystem.systemLightA;

            // Bone transforms depend only on the model, so they are computed once and reused for
            // every object in the batch.
            Matrix[] boneTransforms = new Matrix[this.currentModel.Bones.Count];
            this.currentModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

            for (int i = 0; i < idList.Count; i++)
            {
                int j = game.FindObjectWithIndex(idList[i]);
                if (j != -1 && game.ActiveObjects[j].typeOfObject == objectInfo.type)
                {
                    this.currentObject = game.ActiveObjects[j];

                    // Weapons are moved onto their owner's position before the weapons pass below
                    // draws them.
                    for (int c = 0; c < this.currentObject.Weapons.Count; c++)
                    {
                        this.currentObject.Weapons[c].position = this.currentObject.position;
                    }

                    bool drawTransparentAlphaMod = this.currentObject.drawTransparent;

                    if (this.currentObject.isBuilding) { this.currentObject.drawTransparentAlpha = 1f; }
                    // An unfinished object is always drawn blended, with hull alpha taken from
                    // percentBuilt over 100, whatever drawTransparent says.
                    if (this.currentObject.percentBuilt < 100) { drawTransparentAlphaMod = true; this.currentObject.drawTransparentAlpha = this.currentObject.percentBuilt / 100; }

                    dss = new DepthStencilState();
                    dss = DepthStencilState.Default;
                    // Each object starts from default depth testing with opaque blending; only
                    // transparent objects switch to alpha blending.
                    graphicsDevice.DepthStencilState = dss;
                    graphicsDevice.BlendState = BlendState.Opaque;
                    if (drawTransparentAlphaMod == true)
                    {
                        graphicsDevice.BlendState = BlendState.AlphaBlend;
                        dss = new DepthStencilState();
                        dss = DepthStencilState.Default;
                        graphicsDevice.DepthStencilState = dss;
                    }

                    // Each mesh is drawn right after its effects are configured for the current
                    // object.
                    foreach (ModelMesh mesh in this.currentModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            // Alpha comes from objectAlpla unless transparency is in effect, in
                            // which case drawTransparentAlpha replaces it.
                            effect.Alpha = this.currentObject.objectAlpla;
                            if (drawTransparentAlphaMod == true)
                            {
                                effect.Alpha = this.currentObject.drawTransparentAlpha;
                            }
                            effect.LightingEnabled = true;
                            effect.DirectionalLight0.DiffuseColor = this.currentObject.currentSystem.systemLight;
                            effect.DirectionalLight0.Direction = this.currentObject.direction;

                            // The light direction assigned just above is replaced by the unit
                            // vector from the system's sun to the object.
                            Vector3 sunPosDir = this.currentObject.position - this.currentObject.currentSystem.Sun.position; sunPosDir.Normalize();
                            effect.DirectionalLight0.Direction = sunPosDir;

                            // For every type except asteroid, the light direction vector is
                            // lengthened by a factor of 1.5.
                            if (this.currentObject.typeOfObject != "asteroid") { effect.DirectionalLight0.Direction *= 1.5f; }

                            effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                            effect.SpecularPower = 128;
                            effect.AmbientLightColor = this.currentObject.ambientColor;

                            // Ambient-only objects get near-zero diffuse and specular light, so
                            // almost all their lighting comes from the ambient colour.
                            if (this.currentObject.ambientOnly)
                            {
                                effect.DirectionalLight0.SpecularColor = new Vector3(.01f, .01f, .01f);
                                effect.DirectionalLight0.DiffuseColor = new Vector3(.01f, .01f, .01f);
                            }

                            // Disabled objects get a pure red ambient colour.
                            if (this.currentObject.isDisabled) { effect.AmbientLightColor = new Vector3(1, 0, 0); }

                            effect.TextureEnabled = true;
                            // World transform: bone, then a uniform scale that multiplies
                            // displayScale, size, buildingScale and warpScale, then the object's
                            // rotation and offset matrices.
                            effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.currentObject.displayScale * this.currentObject.size * this.currentObject.buildingScale * this.currentObject.warpScale) * this.currentObject.currentRotMatrix * this.currentObject.currentOffMatrix;

                            effect.View = View;
                            effect.Projection = Projection;
                        }
                        mesh.Draw();
                    }

                    //build stuff
                    if (this.currentObject.percentBuilt < 100)
                    {
                        bs = new BlendState();
                        // Source times BlendFactor with a zero destination writes the source
                        // colour unmodified over what is already there. Because the device blend
                        // factor defaults to white, transparency in this pass comes only from the
                        // colour values.
                        bs.ColorSourceBlend = Blend.BlendFactor;
                        bs.ColorDestinationBlend = Blend.Zero;
                        bs.AlphaSourceBlend = Blend.BlendFactor;
                        bs.AlphaDestinationBlend = Blend.Zero;
                        bs.ColorBlendFunction = BlendFunction.Add;
                        graphicsDevice.BlendState = bs;
                        dss = new DepthStencilState();
                        // DepthRead tests against the hull's depth without writing depth, so the
                        // overlay stays on the hull's visible surface.
                        dss = DepthStencilState.DepthRead;
                        graphicsDevice.DepthStencilState = dss;
                        foreach (ModelMesh mesh in this.currentModel.Meshes)
                        {
                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                effect.Alpha = this.currentObject.objectAlpla;
                                if (drawTransparentAlphaMod == true)
                                {
                                    // fadeAlpha grows from .25 as building progresses and is
                                    // capped at 1. The overlay alpha is that fade times half of
                                    // the unbuilt fraction, so the overlay disappears as
                                    // percentBuilt reaches 100.
                                    float fadeAlpha = this.currentObject.percentBuilt * 4 / 100 + .25f;
                                    if (fadeAlpha > 1) { fadeAlpha = 1; }
                                    effect.Alpha = (100 - this.currentObject.percentBuilt) / 100 * .5f * fadeAlpha;
                                }
                                effect.LightingEnabled = true;
                                effect.DirectionalLight0.DiffuseColor = this.currentObject.currentSystem.systemLight;
                                effect.DirectionalLight0.Direction = this.currentObject.direction;

                                Vector3 sunPosDir = this.currentObject.position - this.currentObject.currentSystem.Sun.position; sunPosDir.Normalize();
                                effect.DirectionalLight0.Direction = sunPosDir;

                                if (this.currentObject.typeOfObject != "asteroid") { effect.DirectionalLight0.Direction *= 1.5f; }

                                effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                effect.SpecularPower = 128;
                                effect.AmbientLightColor = this.currentObject.ambientColor;

                                if (this.currentObject.isDisabled) { effect.AmbientLightColor = new Vector3(1, 0, 0); }

                                effect.TextureEnabled = false;
                                // This fixed warm-white ambient is set last, so it overrides the
                                // ambient and disabled-red values assigned earlier in this pass.
                                effect.AmbientLightColor = new Vector3(1, 1, .8f);
                                effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.currentObject.displayScale * this.currentObject.size * this.currentObject.buildingScale * this.currentObject.warpScale) * this.currentObject.currentRotMatrix * this.currentObject.currentOffMatrix;

                                effect.View = View;
                                effect.Projection = Projection;
                            }
                            mesh.Draw();
                        }
                    }

                    //weapons
                    if (this.currentObject.percentBuilt >= 100)
                    {
                        // Weapons are drawn only for fully built objects that are visible or
                        // marked alwaysDraws.
                        if (this.currentObject.visible || this.currentObject.alwaysDraws)
                        {
                            for (int c = 0; c < this.currentObject.Weapons.Count; c++)
                            {
                                this.currentObject.Weapons[c].Draw(gameTime, graphicsDevice, View, Projection);
                            }
                        }
                    }

                    //selection ring
                    float distanceToCamera = 0;
                    if(game != null) { distanceToCamera = Vector3.Distance(this.currentObject.position, game.cameraPosition); }
                    // The ring appears for a selected, selectable object. An unselected selectable
                    // object that is not in a group also gets one once it is more than 500000
                    // units from the camera.
                    if ((this.currentObject.isSelected == true && this.currentObject.isSelectable == true) || (distanceToCamera > 500000 && this.currentObject.isSelectable == true && this.currentObject.isInGroup == false))
                    {
                        // Blend and depth states are replaced with no depth testing, so the ring
                        // shows through any geometry in front of it.
                        bs = new BlendState();
                        bs.ColorSourceBlend = Blend.BlendFactor;
                        bs.ColorDestinationBlend = Blend.Zero;
                        bs.AlphaSourceBlend = Blend.BlendFactor;
                        bs.AlphaDestinationBlend = Blend.Zero;
                        bs.ColorBlendFunction = BlendFunction.Add;
                        graphicsDevice.BlendState = bs;
                        dss = new DepthStencilState();
                        dss = DepthStencilState.None;
                        graphicsDevice.DepthStencilState = dss;
                        Matrix[] ringBoneTransforms = new Matrix[game.selectionModel.Bones.Count];
                        game.selectionModel.CopyAbsoluteBoneTransformsTo(ringBoneTransforms);
                        foreach (ModelMesh mesh in game.selectionModel.Meshes)
                        {
                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                PlayerData playerDataRING = new PlayerData();
                                // The ring colour comes from the owner's player colour, or from
                                // the replacement colour when that setting is "On".
                                playerDataRING = game.level1.getPlayerData(this.currentObject.owner);
                                effect.DiffuseColor = new Vector3(playerDataRING.color.R, playerDataRING.color.G, playerDataRING.color.B);
                                if(game.gameSettings.colorReplacement == "On") { effect.DiffuseColor = GetReplacementColorV(game, playerDataRING); }
                                effect.Alpha = 1;
                                // Unselected rings fade in with distance. At 750000 units, (750000
                                // - 250000) / 1000000 * .5 gives .25, and the .75 cap is reached
                                // only beyond 1750000. A selected ring starts at 1 and is capped
                                // to .75.
                                if (this.currentObject.isSelected == false) { effect.Alpha = (distanceToCamera - 250000) / 1000000; effect.Alpha *= .5f; }
                                if (effect.Alpha > .75) { effect.Alpha = .75f; }
                                // With zero destination blending, alpha cannot make the ring
                                // see-through, so it scales the colour instead. A colour channel
                                // of 255 at alpha .75 becomes about 1.49.
                                effect.DiffuseColor *= effect.Alpha / 128;
                                // The ring is scaled by 20 times displayScale, size and
                                // selectionSize. It is placed at the object's position with its
                                // rotation, not through the offset matrix.
                                effect.World = ringBoneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.currentObject.displayScale * 20 * this.currentObject.size * this.currentObject.selectionSize) * this.currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(this.currentObject.position.X, this.currentObject.position.Y, this.currentObject.position.Z));
                                effect.View = View;
                                effect.Projection = Projection;
                            }
                            mesh.Draw();
                        }
                    }

                    //selection cylinders
                    if (game.displayObjectCylinders == true)
                    {
                        if ((this.currentObject.isSelected == true && this.currentObject.isSelectable == true) || (distanceToCamera > 500000 && this.currentObject.isSelectable == true && this.currentObject.isInGroup == false))
                        {
                            bs = new BlendState();
                            bs.ColorSourceBlend = Blend.BlendFactor;
                            bs.ColorDestinationBlend = Blend.Zero;
                            bs.AlphaSourceBlend = Blend.BlendFactor;
                            bs.AlphaDestinationBlend = Blend.Zero;
                            bs.ColorBlendFunction = BlendFunction.Add;
                            graphicsDevice.BlendState = bs;
                            dss = new DepthStencilState();
                            dss = DepthStencilState.None;
                            graphicsDevice.DepthStencilState = dss;

                            Matrix[] upBoneTransforms = new Matrix[game.selectionCylinderUp.Bones.Count];
                            game.selectionCylinderUp.CopyAbsoluteBoneTransformsTo(upBoneTransforms);
                            foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData playerDataRING = new PlayerData();
                                    playerDataRING = game.level1.getPlayerData(this.currentObject.owner);
                                    effect.DiffuseColor = new Vector3(playerDataRING.color.R, playerDataRING.color.G, playerDataRING.color.B);
                                    if (game.gameSettings.colorReplacement == "On") { effect.DiffuseColor = GetReplacementColorV(game, playerDataRING); }
                                    effect.Alpha = 1;
                                    // Cylinders are dimmer than the ring: unselected alpha is a
                                    // quarter of the distance term, and any alpha is capped at
                                    // .35.
                                    if (this.currentObject.isSelected == false) { effect.Alpha = (distanceToCamera - 250000) / 1000000; effect.Alpha *= .25f; }
                                    if (effect.Alpha > .35) { effect.Alpha = .35f; }
                                    effect.DiffuseColor *= effect.Alpha / 128;
                                    float scaleToCylinder = 10 * this.currentObject.size * this.currentObject.selectionSize;
                                    Vector3 scaleToCylinderOnAxis = new Vector3(scaleToCylinder, scaleToCylinder, scaleToCylinder);
                                    // The upward cylinder's height factor is 5 * (layerSpacing -
                                    // Y) / layerSpacing. It is 5 at Y = 0 and shrinks to 0 as the
                                    // object rises to +layerSpacing.
                                    scaleToCylinderOnAxis.Y = scaleToCylinderOnAxis.Y * (5 * ((this.currentObject.currentSystem.layerSpacing - this.currentObject.position.Y) / (this.currentObject.currentSystem.layerSpacing)));
                                    // Only rotation about the vertical axis is applied, so the
                                    // cylinders stay upright whatever the object's pitch or roll.
                                    effect.World = upBoneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.currentObject.displayScale * scaleToCylinderOnAxis) * Matrix.CreateRotationY(this.currentObject.directionRadians.Y) * Matrix.CreateTranslation(this.currentObject.position);
                                    effect.View = View;
                                    effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }

                            Matrix[] downBoneTransforms = new Matrix[game.selectionCylinderDown.Bones.Count];
                            game.selectionCylinderDown.CopyAbsoluteBoneTransformsTo(downBoneTransforms);
                            foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData playerDataRING = new PlayerData();
                                    playerDataRING = game.level1.getPlayerData(this.currentObject.owner);
                                    effect.DiffuseColor = new Vector3(playerDataRING.color.R, playerDataRING.color.G, playerDataRING.color.B);
                                    if (game.gameSettings.colorReplacement == "On") { effect.DiffuseColor = GetReplacementColorV(game, playerDataRING); }
                                    effect.Alpha = 1;
                                    if (this.currentObject.isSelected == false) { effect.Alpha = (distanceToCamera - 250000) / 1000000; effect.Alpha *= .25f; }
                                    if (effect.Alpha > .35) { effect.Alpha = .35f; }
                                    effect.DiffuseColor *= effect.Alpha / 128;
                                    float scaleToCylinder = 10 * this.currentObject.size * this.currentObject.selectionSize;
                                    Vector3 scaleToCylinderOnAxis = new Vector3(scaleToCylinder, scaleToCylinder, scaleToCylinder);
                                    // The downward cylinder's height factor is 5 * (Y +
                                    // layerSpacing) / layerSpacing. It is 5 at Y = 0 and shrinks
                                    // to 0 as the object sinks to -layerSpacing.
                                    scaleToCylinderOnAxis.Y = scaleToCylinderOnAxis.Y * (5 * ((this.currentObject.position.Y - -this.currentObject.currentSystem.layerSpacing) / (this.currentObject.currentSystem.layerSpacing)));
                                    effect.World = downBoneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.currentObject.displayScale * scaleToCylinderOnAxis) * Matrix.CreateRotationY(this.currentObject.directionRadians.Y) * Matrix.CreateTranslation(this.currentObject.position);
                                    effect.View = View;
                                    effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }
                    }
                }
            }
        }
    }
}
