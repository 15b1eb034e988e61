/*
 * Draws the glass overlays and buff circles of game objects as hardware-instanced batches. Each
 * method makes three passes over the id list: it finds a first matching object, which supplies the
 * model, lighting and owner for the whole batch; it counts the matches to size the shared
 * instanceTransforms and colorArray fields; then it fills one transform and one colour per object.
 * Glass objects still under construction are drawn one by one in two passes and never enter the
 * batch. The owning player's colour goes to DrawModelHardwareInstancing with the filled arrays, so
 * that call must come after the arrays are filled.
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
        /// Batches every finished object in idList whose type and owner match objectInfo into one
        /// instanced glass draw. Unfinished matches are drawn one at a time, right away, with a
        /// fade-in pass and an additive glow pass.
        /// </summary>
        public virtual void DrawEveryInstanceOfGlass(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The first loop only picks a representative object. Its glassModel, system lighting,
            // owner and type decide how the whole batch is drawn.
            bool foundFirst = false;
            for (int i = 0; i < idList.Count; i++)
            {
                // FindObjectWithIndex maps an id to a position in game.ActiveObjects. A result of
                // -1 is treated as not found, and that id is skipped in all three loops.
                int currentIndex = game.FindObjectWithIndex(idList[i]);
                if (currentIndex != -1)
                {
                    if (game.ActiveObjects[currentIndex].typeOfObject == objectInfo.type && game.ActiveObjects[currentIndex].owner == objectInfo.owner)
                    {
                        firstObject = game.ActiveObjects[currentIndex];
                        foundFirst = true;
                        // Setting i to idList.Count ends the loop after the first match, so the
                        // earliest matching id in the list becomes firstObject.
                        i = idList.Count;
                    }
                }
            }
            if (!foundFirst)
            {
                return;
            }
            // With no glass model there is nothing to draw for this type, so the method returns
            // before it changes any device state or the shared arrays.
            if (firstObject.glassModel == null)
            {
                return;
            }
            // This count uses the same type, owner and percentBuilt >= 100 test that later decides
            // whether a slot is written. Because of that, the arrays are exactly as long as the
            // number of instances written.
            instanceCounter = 0;
            for (int i = 0; i < idList.Count; i++)
            {
                int currentIndex = game.FindObjectWithIndex(idList[i]);
                if (currentIndex != -1)
                {
                    if (game.ActiveObjects[currentIndex].typeOfObject == objectInfo.type && game.ActiveObjects[currentIndex].owner == objectInfo.owner && game.ActiveObjects[currentIndex].percentBuilt >= 100)
                    {
                        instanceCounter++;
                    }
                }
            }
            // instanceTransforms and colorArray are fields, and both methods in this file reuse
            // them. Resizing to the count (zero when nothing is finished) makes the batch hold
            // only this call's instances.
            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);

            BlendState blendState = new BlendState();
            DepthStencilState depthStencilState = new DepthStencilState();

            currentModelGlass = firstObject.glassModel;

            // diffuseLight and ambientLight are set from the representative object's system.
            // ambientLight later overrides the per-mesh ambient in the fade-in pass.
            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            // The absolute bone transforms place each mesh inside the model. They are combined
            // with each object's world matrix in the single-object passes and are also passed to
            // the instanced draw.
            Matrix[] transforms = new Matrix[currentModelGlass.Bones.Count];
            currentModelGlass.CopyAbsoluteBoneTransformsTo(transforms);

            DepthStencilState depthSS = new DepthStencilState();
            // The starting state is alpha blending with normal depth testing and depth writes. The
            // additive pass below changes it and then puts it back.
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            depthSS = new DepthStencilState();
            depthSS = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = depthSS;

            // The counter is reset because it now serves as the write index into the arrays sized
            // above.
            instanceCounter = 0;

            for (int i = 0; i < idList.Count; i++)
            {
                int currentIndex = game.FindObjectWithIndex(idList[i]);
                if (currentIndex != -1)
                {
                    if (game.ActiveObjects[currentIndex].typeOfObject == objectInfo.type && game.ActiveObjects[currentIndex].owner == objectInfo.owner)
                    {
                        currentObject = game.ActiveObjects[currentIndex];
                        if (currentModelGlass != null)
                        {
                            // An unfinished object is always drawn transparent. Its
                            // drawTransparentAlpha is set to its build fraction, so 40 percent
                            // built gives 0.4.
                            bool drawTransparent = currentObject.drawTransparent;
                            if (currentObject.percentBuilt < 100)
                            {
                                drawTransparent = true;
                                currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100f;
                            }
                            // effectCounter counts effects across all meshes of this object, so
                            // only the very first effect of the model can record the instance.
                            int effectCounter = 0;
                            foreach (ModelMesh mesh in currentModelGlass.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    effect.Alpha = currentObject.drawTransparentAlpha;
                                    effect.LightingEnabled = true;
                                    effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                    effect.DirectionalLight0.Direction = currentObject.direction;
                                    Vector3 targetDir = currentObject.position - currentObject.currentSystem.Sun.position;
                                    targetDir.Normalize();
                                    // The direction that stays in the effect points from the
                                    // system's sun to this object, scaled by 1.5. This replaces
                                    // the object.direction value set just before it.
                                    effect.DirectionalLight0.Direction = targetDir * 1.5f;
                                    effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                    effect.SpecularPower = 128;
                                    effect.AmbientLightColor = currentObject.ambientColor * currentObject.ambientLightStrength;
                                    if (currentObject.isDisabled)
                                    {
                                        // A disabled object has its ambient light set to pure red,
                                        // replacing the scaled ambient colour.
                                        effect.AmbientLightColor = new Vector3(1, 0, 0);
                                    }
                                    // rimCol is what goes into colorArray for this instance. Its
                                    // alpha drops from 255 to 64 when the object is on low power
                                    // or disabled.
                                    Color rimCol = new Color(1, 1, 1, 255);
                                    if (currentObject.lowPower || currentObject.isDisabled)
                                    {
                                        rimCol.A = 64;
                                    }
                                    effect.TextureEnabled = true;
                                    // Only the first effect of the first mesh records an instance,
                                    // so a model with several meshes or effects does not add the
                                    // object several times.
                                    if (currentObject.percentBuilt >= 100 && effectCounter == 0)
                                    {
                                        // The instance matrix is scale, then rotation, then
                                        // offset. The scale is the product of the display, size,
                                        // building and warp factors. Bone transforms are not
                                        // included here; they go to the instanced draw separately.
                                        instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                                        colorArray[instanceCounter] = rimCol;
                                        // The counter never moves past the last slot, so a write
                                        // never goes beyond the array. With three finished
                                        // objects, slots 0, 1 and 2 are written and the counter
                                        // stops at 2.
                                        if (instanceCounter < instanceTransforms.Length - 1)
                                        {
                                            instanceCounter++;
                                        }
                                    }
                                    effectCounter++;
                                    // A planet handled here is marked visible again on every
                                    // effect it goes through.
                                    if (currentObject.typeOfObject == "planet")
                                    {
                                        currentObject.visible = true;
                                    }
                                }
                            }
                            // Fade-in pass for an unfinished object. It is drawn on its own with
                            // the opaque-style alpha blend set above, at the object's own world
                            // transform.
                            if (currentObject.percentBuilt < 100)
                            {
                                foreach (ModelMesh mesh in currentModelGlass.Meshes)
                                {
                                    foreach (BasicEffect effect in mesh.Effects)
                                    {
                                        // objectAlpla is only the starting value. drawTransparent
                                        // is always true for unfinished objects, so the alpha
                                        // based on progress below is the one that is used.
                                        effect.Alpha = currentObject.objectAlpla;
                                        if (drawTransparent)
                                        {
                                            // addA rises from 0.25 at 0 percent and is capped at 1
                                            // from 18.75 percent on. At 10 percent built, addA is
                                            // 0.65 and the alpha is 0.1 × 0.5 × 0.65 = 0.0325. At
                                            // 50 percent, addA is capped at 1 and the alpha is
                                            // 0.25.
                                            float addA = (currentObject.percentBuilt * 4) / 100f + 0.25f;
                                            if (addA > 1)
                                            {
                                                addA = 1;
                                            }
                                            effect.Alpha = ((currentObject.percentBuilt) / 100f * 0.5f) * addA;
                                        }
                                        effect.LightingEnabled = true;
                                        effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                        effect.DirectionalLight0.Direction = currentObject.direction;
                                        Vector3 targetDir = currentObject.position - currentObject.currentSystem.Sun.position;
                                        targetDir.Normalize();
                                        effect.DirectionalLight0.Direction = targetDir;
                                        // Black specular removes highlights in the fade-in pass.
                                        // The ambient set next is replaced by the system ambient a
                                        // few lines later.
                                        effect.DirectionalLight0.SpecularColor = new Vector3(0, 0, 0);
                                        effect.SpecularPower = 128;
                                        effect.AmbientLightColor = currentObject.ambientColor;
                                        if (currentObject.isDisabled)
                                        {
                                            effect.AmbientLightColor = new Vector3(1, 0, 0);
                                        }
                                        effect.TextureEnabled = true;
                                        effect.AmbientLightColor = ambientLight;
                                        // The world matrix starts with the mesh's bone transform
                                        // and then uses the same scale, rotation and offset as the
                                        // instance matrix above, so an unfinished object sits
                                        // exactly where its batched copy would.
                                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                                        effect.View = View;
                                        effect.Projection = Projection;
                                        mesh.Draw();
                                    }
                                }
                            }

                            // Glow pass for unfinished objects. Its alpha runs opposite to the
                            // fade-in pass, so the glow is strongest early in construction and
                            // fades as percentBuilt nears 100.
                            if (currentObject.percentBuilt < 100)
                            {
                                blendState = new BlendState();
                                // SourceAlpha and One with Add adds this pass on top of what is
                                // already drawn, weighted by its alpha, so it can only brighten
                                // the image.
                                blendState.ColorSourceBlend = Blend.SourceAlpha;
                                blendState.ColorDestinationBlend = Blend.One;
                                blendState.AlphaSourceBlend = Blend.SourceAlpha;
                                blendState.AlphaDestinationBlend = Blend.One;
                                blendState.ColorBlendFunction = BlendFunction.Add;
                                graphicsDevice.BlendState = blendState;

                                depthStencilState = new DepthStencilState();
                                // DepthRead still hides the glow behind nearer geometry but does
                                // not write depth, so the glow does not block later transparent
                                // draws.
                                depthStencilState = DepthStencilState.DepthRead;
                                graphicsDevice.DepthStencilState = depthStencilState;

                                foreach (ModelMesh mesh in currentModelGlass.Meshes)
                                {
                                    foreach (BasicEffect effect in mesh.Effects)
                                    {
                                        if (drawTransparent)
                                        {
                                            float addA = (currentObject.percentBuilt * 4) / 100f + 0.25f;
                                            if (addA > 1)
                                            {
                                                addA = 1;
                                            }
                                            // Same ramp as the fade-in, but on the unbuilt share.
                                            // At 10 percent built, (100 - 10) / 100 × 0.5 × 0.65
                                            // gives 0.2925.
                                            effect.Alpha = ((100 - currentObject.percentBuilt) / 100f * 0.5f) * addA;
                                        }
                                        effect.LightingEnabled = true;
                                        effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                        effect.DirectionalLight0.Direction = currentObject.direction;
                                        Vector3 targetDir = currentObject.position - currentObject.currentSystem.Sun.position;
                                        targetDir.Normalize();
                                        effect.DirectionalLight0.Direction = targetDir * 1.5f;
                                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                        effect.SpecularPower = 128;
                                        effect.AmbientLightColor = currentObject.ambientColor * currentObject.ambientLightStrength;
                                        if (currentObject.isDisabled)
                                        {
                                            effect.AmbientLightColor = new Vector3(1, 0, 0);
                                        }
                                        // Texturing is turned off and the ambient becomes a fixed
                                        // warm near-white, so this pass draws a flat tinted shape.
                                        // The ambient values set just before it are replaced.
                                        effect.TextureEnabled = false;
                                        effect.AmbientLightColor = new Vector3(1f, 1f, 0.8f);
                                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                                        effect.View = View;
                                        effect.Projection = Projection;
                                    }
                                    // The draw depends on the object's visible flag, so a hidden
                                    // unfinished object still has its effects updated but adds no
                                    // glow.
                                    if (currentObject.visible)
                                    {
                                        mesh.Draw();
                                    }
                                }

                                // Default depth and alpha blending are restored after each glowing
                                // object, so the next object's fade-in pass starts from the same
                                // state.
                                depthStencilState = new DepthStencilState();
                                depthStencilState = DepthStencilState.Default;
                                graphicsDevice.DepthStencilState = depthStencilState;

                                graphicsDevice.BlendState = BlendState.AlphaBlend;
                            }
                        }
                    }
                }
            }

            // The state is reset before the batched draw so it runs with depth testing and alpha
            // blending whichever path the loop took last.
            depthStencilState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = depthStencilState;

            graphicsDevice.BlendState = BlendState.AlphaBlend;

            // doubleEffect starts as pure green and stays that way when no player's factionName
            // matches the owner. If several players match, the last one in the list wins.
            Vector3 doubleEffect = new Vector3(0, 1f, 0);
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == firstObject.owner)
                {
                    // Player colour bytes are divided by 255 to give 0..1 components. For example,
                    // R = 255 becomes 1 and R = 51 becomes 0.2.
                    doubleEffect = new Vector3(game.level1.players[i].color.R / 255f, game.level1.players[i].color.G / 255f, game.level1.players[i].color.B / 255f);
                    if (game.gameSettings.colorReplacement == "On")
                    {
                        // With colour replacement "On", the replacement colour is also divided by
                        // 255, so GetReplacementColorV is read here as returning components on a
                        // 0..255 scale.
                        Vector3 secondEffect = GetReplacementColorV(game, game.level1.players[i]);
                        doubleEffect = new Vector3(secondEffect.X / 255f, secondEffect.Y / 255f, secondEffect.Z / 255f);
                    }
                }
            }

            // The glass texture is chosen only from the representative object's type, or for one
            // branch from its objectGlassTextureString "u1". Every instance in the batch shares
            // that texture.
            if (firstObject.typeOfObject == "fighter")
            {
                // Only the fighter branch uses the representative object's drawTransparentAlpha.
                // Every other branch uses a fixed 1.
                DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, firstObject.drawTransparentAlpha, fighterTextureGlass, "fighterTextureGlass", true, doubleEffect, firstObject.typeOfObject, true, false);
            }
            else if (firstObject.typeOfObject == "frigate1" || firstObject.typeOfObject == "frigate2" || firstObject.typeOfObject == "frigate3" || firstObject.typeOfObject == "frigate4" || firstObject.typeOfObject == "artilleryFrigate" || firstObject.typeOfObject == "bombFrigate" || firstObject.typeOfObject == "colonyShip1" || firstObject.typeOfObject == "colonyShip2" || firstObject.typeOfObject == "colonyShip3" || firstObject.typeOfObject == "colonyShip4" || firstObject.typeOfObject == "atmosphereFactory" || firstObject.typeOfObject == "mine" || firstObject.typeOfObject == "planetCannon" || firstObject.typeOfObject == "tradeStation")
            {
                DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, 1f, frigateTextureGlass, "frigateTextureGlass", true, doubleEffect, firstObject.typeOfObject, true, false);
            }
            else if (firstObject.typeOfObject == "cruiser1")
            {
                DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, 1f, frigateTexture, "frigateTexture", true, doubleEffect, firstObject.typeOfObject, true, false);
            }
            else if (firstObject.typeOfObject == "UColonyShip1" || firstObject.typeOfObject == "UColonyShip2" || firstObject.typeOfObject == "UColonyShip3" || firstObject.typeOfObject == "UColonyShip4" || firstObject.typeOfObject == "atmosphereFactoryU" || firstObject.typeOfObject == "mineU" || firstObject.typeOfObject == "planetCannonU" || firstObject.typeOfObject == "tradeStationU")
            {
                DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, 1f, unionTextureSmallGlass, "unionTextureSmallGlass", true, doubleEffect, firstObject.typeOfObject, true, false);
            }
            else if (firstObject.typeOfObject == "uArtilleryCruiser" || firstObject.typeOfObject == "uAssaultCruiser" || firstObject.typeOfObject == "uCruiser1" || firstObject.typeOfObject == "CommandShip" || firstObject.typeOfObject == "CommandShip2" || firstObject.typeOfObject == "CommandShip3" || firstObject.typeOfObject == "CommandShip4" || firstObject.typeOfObject == "SFighterShipyard" || firstObject.typeOfObject == "SRefinery" || firstObject.typeOfObject == "SCruiserShipyard" || firstObject.typeOfObject == "SSuperMissile" || firstObject.typeOfObject == "SFrigateShipyard" || firstObject.typeOfObject == "SColonyStation" || firstObject.typeOfObject == "defensePlatform1" || firstObject.typeOfObject == "flagship" || firstObject.objectGlassTextureString == "u1")
            {
                DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, 1f, unionTextureGlass, "unionTextureGlass", true, doubleEffect, firstObject.typeOfObject, true, false);
            }
            else if (firstObject.typeOfObject == "frigate1U" || firstObject.typeOfObject == "frigate2U" || firstObject.typeOfObject == "frigate3U" || firstObject.typeOfObject == "frigate4U" || firstObject.typeOfObject == "UFighter" || firstObject.typeOfObject == "UHeavyFighter")
            {
                DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, 1f, unionTextureGlass, "unionTextureGlass", true, doubleEffect, firstObject.typeOfObject, true, false);
            }
            else
            {
                // Types with no specific glass texture are drawn twice with the same instance
                // data: first with the edges texture, then with the main glass texture.
                DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, 1f, buildingTextureGlassEdges, "buildingTextureGlassEdges", true, doubleEffect, firstObject.typeOfObject, true, false);
                DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, 1f, buildingTextureGlass, "buildingTextureGlass", true, doubleEffect, firstObject.typeOfObject, true, false);
            }
        }
        /// <summary>
        /// Draws one instanced circle under every object in idList that carries a buff of the given
        /// type with displaysCircle set. It uses the buff's own icon model when game.buffIcons
        /// lists one.
        /// </summary>
        public virtual void DrawEveryInstanceOfBuffCircles(string buffType, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The representative object only needs some buff of this type, with or without
            // displaysCircle. It supplies the lighting, owner and type for the batch.
            bool foundFirst = false;
            for (int i = 0; i < idList.Count; i++)
            {
                int currentIndex = game.FindObjectWithIndex(idList[i]);
                if (currentIndex != -1)
                {
                    bool buffTest = false;
                    for (int j = 0; j < game.ActiveObjects[currentIndex].buffs.Count; j++)
                    {
                        if (game.ActiveObjects[currentIndex].buffs[j].type == buffType)
                        {
                            buffTest = true;
                        }
                    }
                    if (buffTest)
                    {
                        firstObject = game.ActiveObjects[currentIndex];
                        foundFirst = true;
                        i = idList.Count;
                    }
                }
            }
            if (!foundFirst)
            {
                return;
            }
            // Slots are counted for every object that has a circle-displaying buff of this type,
            // before the damageDebuff filter below is applied.
            instanceCounter = 0;
            for (int i = 0; i < idList.Count; i++)
            {
                int currentIndex = game.FindObjectWithIndex(idList[i]);
                if (currentIndex != -1)
                {
                    bool buffTest = false;
                    for (int j = 0; j < game.ActiveObjects[currentIndex].buffs.Count; j++)
                    {
                        if (game.ActiveObjects[currentIndex].buffs[j].type == buffType && game.ActiveObjects[currentIndex].buffs[j].displaysCircle)
                        {
                            buffTest = true;
                        }
                    }
                    if (buffTest)
                    {
                        instanceCounter++;
                    }
                }
            }
            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);

            BlendState blendState = new BlendState();
            DepthStencilState depthStencilState = new DepthStencilState();

            bool useCustom = false;
            // If several buffIcons entries share the type, the last one's model is used. If none
            // match, the generic selection model is used.
            for (int i = 0; i < game.buffIcons.Count; i++)
            {
                if (game.buffIcons[i].type == buffType)
                {
                    currentModelGlass = game.buffIcons[i].model;
                    useCustom = true;
                }
            }
            if (!useCustom)
            {
                currentModelGlass = game.selectionModel;
            }

            // The lighting fields are set from the representative object as in the glass method,
            // and the bone transforms come from the chosen circle model.
            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            Matrix[] transforms = new Matrix[currentModelGlass.Bones.Count];
            currentModelGlass.CopyAbsoluteBoneTransformsTo(transforms);

            DepthStencilState depthSS = new DepthStencilState();
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            depthSS = new DepthStencilState();
            depthSS = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = depthSS;

            instanceCounter = 0;

            for (int i = 0; i < idList.Count; i++)
            {
                int currentIndex = game.FindObjectWithIndex(idList[i]);
                if (currentIndex != -1)
                {
                    bool buffTest = false;
                    for (int j = 0; j < game.ActiveObjects[currentIndex].buffs.Count; j++)
                    {
                        if (game.ActiveObjects[currentIndex].buffs[j].type == buffType && game.ActiveObjects[currentIndex].buffs[j].displaysCircle)
                        {
                            // A damageDebuff with infiniteTime gets no circle. Every other buff
                            // type only needs displaysCircle.
                            if (buffType != "damageDebuff" || !game.ActiveObjects[currentIndex].buffs[j].infiniteTime)
                            {
                                buffTest = true;
                            }
                        }
                    }
                    if (buffTest)
                    {
                        currentObject = game.ActiveObjects[currentIndex];
                        if (currentModelGlass != null)
                        {
                            if (currentObject.percentBuilt < 100)
                            {
                                // The build fraction is written to drawTransparentAlpha here as
                                // well, though only finished objects get a circle below.
                                currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100f;
                            }
                            // recordedInstance limits each object to one slot, however many meshes
                            // and effects the circle model has.
                            bool recordedInstance = false;
                            foreach (ModelMesh mesh in currentModelGlass.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    if (currentObject.percentBuilt >= 100 && !recordedInstance)
                                    {
                                        // buildSize cancels displayScale when it is positive, so
                                        // circle size does not follow the display scale. With
                                        // displayScale 0.5, size 2, buildingScale 1, warpScale 1
                                        // and selectionSize 1.2, the scale is 0.5 × 2 × 1 × 1 ×
                                        // 1.2 × 10 × 2 × 1.5 = 36. With displayScale 0, buildSize
                                        // stays 1 and the scale collapses to 0.
                                        float rang = 10;
                                        float buildSize = 1;
                                        if (currentObject.displayScale > 0)
                                        {
                                            buildSize = 1f / currentObject.displayScale;
                                        }
                                        // The rotation is the identity, so the circle keeps a
                                        // fixed orientation and only the offset matrix positions
                                        // it at the object. Every circle gets an opaque white
                                        // instance colour.
                                        instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale * currentObject.selectionSize * rang * buildSize * 1.5f) * Matrix.CreateFromYawPitchRoll(0, 0, 0) * currentObject.currentOffMatrix;
                                        colorArray[instanceCounter] = new Color(255, 255, 255, 255);
                                        // One instance slot is taken per object, by the first
                                        // effect of the first mesh of the circle model.
                                        instanceCounter++;
                                        recordedInstance = true;
                                    }
                                    if (currentObject.typeOfObject == "planet")
                                    {
                                        currentObject.visible = true;
                                    }
                                }
                            }

                        }
                    }
                }
            }

            // With depth testing and depth writes off, the circles draw over everything already on
            // screen, whatever their depth.
            depthStencilState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthStencilState;

            graphicsDevice.BlendState = BlendState.AlphaBlend;

            // The owner colour is found the same way as for glass: green by default, and the last
            // matching player wins.
            Vector3 doubleEffect = new Vector3(0, 1f, 0);
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == firstObject.owner)
                {
                    doubleEffect = new Vector3(game.level1.players[i].color.R / 255f, game.level1.players[i].color.G / 255f, game.level1.players[i].color.B / 255f);
                    if (game.gameSettings.colorReplacement == "On")
                    {
                        Vector3 secondEffect = GetReplacementColorV(game, game.level1.players[i]);
                        doubleEffect = new Vector3(secondEffect.X / 255f, secondEffect.Y / 255f, secondEffect.Z / 255f);
                    }
                }
            }

            // The circle texture is taken from the first effect of the model's first mesh, so that
            // effect must be a BasicEffect. Unlike the glass draws, this call passes false for the
            // flag that follows the texture name.
            DrawModelHardwareInstancing(currentModelGlass, transforms, instanceTransforms, colorArray, View, Projection, 1f, ((BasicEffect)currentModelGlass.Meshes[0].Effects[0]).Texture, "null", false, doubleEffect, firstObject.typeOfObject, true, false);
        }
    }
}
