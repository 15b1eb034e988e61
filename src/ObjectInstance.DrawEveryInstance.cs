/*
 * Draws every active object of one type and owner, or every random crate of one type, by
 * collecting a world matrix for each fully built one into instanceTransforms. The batch goes to
 * DrawModelHardwareInstancing together with a team color and a chosen texture. Each method takes a
 * first match whose model, system lighting and owner stand for the batch, counts matches to size
 * instanceTransforms and colorArray, then walks them again to fill those arrays. The object method
 * also draws unfinished objects singly in two fading passes, plus capture circles for
 * capScrapTurret objects. firstObject, currentObject, currentModel and the arrays are instance
 * state that each call overwrites.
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
        /// objectInfo gives the type and owner to draw, and idList the ids to search. objectInfo is
        /// also recorded in visibleObjectDataList so that repeated calls skip the work. Objects
        /// below 100 percent built are drawn at once with per-mesh draws. Built ones are only
        /// collected and go out in the single instanced draw at the end, so a batch with no built
        /// objects still reaches that call with empty arrays.
        /// </summary>
        public virtual void DrawEveryInstanceOf(VisibleObjectData objectInfo,
            List<int> idList, Game1 game, AdjustedGameTime gameTime,
            GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Only the first call for a given object type and owner in a frame draws anything.
            // Later calls with the same type and owner return at the check below.
            bool found = false;

            // Matches on the type and owner pair, so the same type owned by another faction is
            // still drawn by its own call.
            for (var i = 0; i < visibleObjectDataList.Count; i++)
            {
                if (visibleObjectDataList[i].type == objectInfo.type && visibleObjectDataList[i].owner == objectInfo.owner)
                {
                    found = true;
                }
            }

            // Recorded before the early return, so the first call's own entry is what makes every
            // later call with the same pair find a match and stop.
            visibleObjectDataList.Add(objectInfo);

            if (found) return;

            found = false;

            // Finds the first live object of this type and owner. Its model, system lighting,
            // owner and texture settings then stand for the whole batch.
            for (var i = 0; i < idList.Count; i++)
            {
                // An index of -1 means the id has no active object, and such ids are skipped here
                // and in both later loops.
                var index = game.FindObjectWithIndex(idList[i]);

                if (index != -1 && game.ActiveObjects[index].typeOfObject == objectInfo.type && game.ActiveObjects[index].owner == objectInfo.owner)
                {
                    firstObject = game.ActiveObjects[index];
                    found = true;
                    // Setting i to the list length ends the loop at the first match.
                    i = idList.Count;
                }
            }

            // If no id resolves to a matching live object, or that object has no model, nothing is
            // drawn, but the entry added above still stops later calls for this pair.
            if (!found) return;
            if (firstObject.objectModel == null) return;

            // Only fully built objects are counted, because only they get a slot in the instanced
            // arrays; unfinished ones are drawn one by one below. With three matches at 100, 100
            // and 40 percent, the count is 2.
            instanceCounter = 0;

            for (var i = 0; i < idList.Count; i++)
            {
                var index = game.FindObjectWithIndex(idList[i]);

                if (index != -1 && game.ActiveObjects[index].typeOfObject == firstObject.typeOfObject &&
                    game.ActiveObjects[index].owner == firstObject.owner &&
                    game.ActiveObjects[index].percentBuilt >= 100)
                {
                    instanceCounter++;
                }
            }

            // Array.Resize keeps existing entries up to the new length, so each array ends with
            // one slot per built object; a count of zero leaves both empty.
            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);

            BlendState newBlendState = new BlendState();
            DepthStencilState newDepthState = new DepthStencilState();

            currentModel = firstObject.objectModel;

            // ambientLight is used again later as the ambient color of the textured construction
            // pass.
            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            // Absolute bone transforms place each mesh within the model; they feed the per-mesh
            // world matrices below and are passed to the instanced draw.
            var transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);

            newDepthState = new DepthStencilState();

            // Alpha blending with the default depth test is the baseline. The per-object loop
            // reapplies it because the construction and circle passes change both states.
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            newDepthState = new DepthStencilState();
            newDepthState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = newDepthState;

            // Reset so the counter now serves as the write cursor into instanceTransforms and
            // colorArray.
            instanceCounter = 0;

            for (var i = 0; i < idList.Count; i++)
            {
                var index = game.FindObjectWithIndex(idList[i]);

                if (index != -1 && game.ActiveObjects[index].typeOfObject == objectInfo.type && game.ActiveObjects[index].owner == objectInfo.owner)
                {
                    currentObject = game.ActiveObjects[index];

                    if (currentModel != null)
                    {
                        newDepthState = new DepthStencilState();
                        newDepthState = DepthStencilState.Default;
                        graphicsDevice.DepthStencilState = newDepthState;
                        graphicsDevice.BlendState = BlendState.AlphaBlend;

                        // blackOnly starts from the object's own transparency flag and is forced
                        // on for anything still under construction.
                        var blackOnly = currentObject.drawTransparent;

                        if (currentObject.percentBuilt < 100)
                        {
                            blackOnly = true;
                            // Build progress becomes the alpha, so an object that is 40 percent
                            // built gets 0.4.
                            currentObject.drawTransparentAlpha = (float)(currentObject.percentBuilt / 100f);
                        }

                        // meshCount counts effects across all meshes of this object, so the write
                        // below runs once per object.
                        var meshCount = 0;

                        // These settings are written to the model's own effects, which every
                        // object of this type shares, so each object overwrites the values left by
                        // the previous one.
                        foreach (var mesh in currentModel.Meshes)
                        {

                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                meshCount += 1;

                                effect.Alpha = currentObject.drawTransparentAlpha;
                                effect.LightingEnabled = true;
                                effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                effect.DirectionalLight0.Direction = currentObject.direction;

                                // The light direction defaults to the negative Y axis and
                                // otherwise runs from the system's sun toward the object; it
                                // replaces the direction assigned just above.
                                var dist = new Vector3(0, -1, 0);

                                if (currentObject.currentSystem.Sun != null)
                                {
                                    dist = currentObject.position - currentObject.currentSystem.Sun.position;
                                }

                                dist.Normalize();

                                // Scaled by 1.5 after normalizing, so this setup uses a light
                                // vector of length 1.5 rather than a unit vector.
                                effect.DirectionalLight0.Direction = dist * 1.5f;
                                effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                effect.SpecularPower = 128;

                                effect.AmbientLightColor = currentObject.ambientColor * currentObject.ambientLightStrength;
                                // Disabled objects get pure red ambient light in place of their
                                // usual tint.
                                if (currentObject.isDisabled)
                                {
                                    effect.AmbientLightColor = new Vector3(1, 0, 0);
                                }

                                effect.TextureEnabled = true;

                                // meshCount is 1 only on the first effect of the first mesh, so
                                // each built object adds exactly one matrix. That matrix is scale,
                                // then rotation, then offset; the bone transforms are passed to
                                // the instanced draw separately.
                                if (currentObject.percentBuilt >= 100 && meshCount <= 1)
                                {
                                    instanceTransforms[instanceCounter] = Matrix.CreateScale(
                                        currentObject.displayScale * currentObject.size * currentObject.buildingScale *
                                        currentObject.warpScale) *
                                            currentObject.currentRotMatrix *
                                            currentObject.currentOffMatrix;

                                    // Every instance gets the same color entry.
                                    colorArray[instanceCounter] = new Color(1, 1, 1, 255);

                                    instanceCounter += 1;
                                }
                            }
                        }

                        float temp;
                        Vector3 dist2;

                        // Unfinished objects are left out of the instanced batch, so they are
                        // drawn here in two passes over every mesh effect: a textured pass that
                        // fades in and an untextured pass that fades out.
                        if (currentObject.percentBuilt < 100)
                        {
                            newBlendState = new BlendState();
                            newBlendState.ColorSourceBlend = Blend.SourceAlpha;
                            newBlendState.ColorDestinationBlend = Blend.Zero;
                            newBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                            newBlendState.AlphaDestinationBlend = Blend.Zero;
                            newBlendState.ColorBlendFunction = BlendFunction.Add;

                            graphicsDevice.BlendState = newBlendState;
                            // The second assignment is the one in force when this pass draws, so
                            // the textured construction pass is alpha-blended.
                            graphicsDevice.BlendState = BlendState.AlphaBlend;

                            newDepthState = new DepthStencilState();
                            newDepthState = DepthStencilState.Default;
                            graphicsDevice.DepthStencilState = newDepthState;

                            foreach (var mesh in currentModel.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    // objectAlpla is set first, but the blackOnly value below
                                    // replaces it.
                                    effect.Alpha = currentObject.objectAlpla;

                                    if (blackOnly)
                                    {
                                        // Because blackOnly is forced on whenever percentBuilt is
                                        // below 100, this branch always runs here. temp rises from
                                        // 0.25 at 0 percent and is clamped at 1 from 18.75 percent
                                        // on; at 10 percent it is 0.65.
                                        temp = (float)(currentObject.percentBuilt * 4.0f / 100.0f + 0.25f);

                                        if (temp > 1)
                                        {
                                            temp = 1;
                                        }

                                        // The textured alpha grows with progress: at 10 percent it
                                        // is 0.1 * 0.5 * 0.65 = 0.0325, and at 50 percent it is
                                        // 0.5 * 0.5 * 1 = 0.25.
                                        effect.Alpha = ((float)currentObject.percentBuilt / 100.0f) * 0.5f * temp;
                                    }

                                    effect.LightingEnabled = true;
                                    effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                    effect.DirectionalLight0.Direction = currentObject.direction;

                                    // In this pass the light points away from the sun, or straight
                                    // down the negative Y axis when the system has no sun.
                                    dist2 = new Vector3(0, -1, 0);
                                    if (currentObject.currentSystem.Sun != null)
                                    {
                                        dist2 = currentObject.position - currentObject.currentSystem.Sun.position;
                                    }
                                    dist2.Normalize();

                                    // Unlike the other two lighting setups, this direction is left
                                    // at unit length.
                                    effect.DirectionalLight0.Direction = dist2;

                                    // A black specular color turns off highlights in the textured
                                    // pass.
                                    effect.DirectionalLight0.SpecularColor = new Vector3(0, 0, 0);

                                    effect.SpecularPower = 128;

                                    effect.AmbientLightColor = currentObject.ambientColor;
                                    if (currentObject.isDisabled)
                                    {
                                        effect.AmbientLightColor = new Vector3(1, 0, 0);
                                    }

                                    effect.TextureEnabled = true;

                                    // The system's ambient light set here is the value this pass
                                    // draws with, replacing the color chosen just above, including
                                    // the red for disabled objects.
                                    effect.AmbientLightColor = ambientLight;

                                    // Each mesh is placed by its bone transform, then scaled,
                                    // rotated and offset the same way as the instanced matrices.
                                    effect.World = transforms[mesh.ParentBone.Index] *
                                        Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale *
                                        currentObject.warpScale) *
                                        currentObject.currentRotMatrix *
                                        currentObject.currentOffMatrix;

                                    effect.View = View;
                                    effect.Projection = Projection;

                                    // Called inside the effect loop, so a mesh with several
                                    // effects is drawn once per effect.
                                    mesh.Draw();
                                }
                            }
                        }

                        if (currentObject.percentBuilt < 100)
                        {
                            // The blend uses SourceAlpha for the source, Zero for the destination
                            // and an additive combine, and this time nothing replaces it before
                            // the draw.
                            newBlendState = new BlendState();
                            newBlendState.ColorSourceBlend = Blend.SourceAlpha;
                            newBlendState.ColorDestinationBlend = Blend.Zero;
                            newBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                            newBlendState.AlphaDestinationBlend = Blend.Zero;
                            newBlendState.ColorBlendFunction = BlendFunction.Add;

                            graphicsDevice.BlendState = newBlendState;

                            newDepthState = new DepthStencilState();
                            newDepthState = DepthStencilState.Default;
                            graphicsDevice.DepthStencilState = newDepthState;

                            foreach (var mesh in currentModel.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    if (blackOnly)
                                    {
                                        temp = (float)(currentObject.percentBuilt * 4.0f / 100.0f + 0.25f);

                                        if (temp > 1)
                                        {
                                            temp = 1;
                                        }

                                        // The overlay fades out as progress grows: at 10 percent
                                        // its alpha is 0.9 * 0.5 * 0.65 = 0.2925, at 50 percent
                                        // 0.5 * 0.5 * 1 = 0.25, and at 90 percent 0.1 * 0.5 * 1 =
                                        // 0.05.
                                        effect.Alpha = ((100.0f - (float)currentObject.percentBuilt) / 100.0f) * 0.5f * temp;
                                    }

                                    effect.LightingEnabled = true;
                                    effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                    effect.DirectionalLight0.Direction = currentObject.direction;

                                    var dist = new Vector3(0, -1, 0);
                                    if (currentObject.currentSystem.Sun != null)
                                    {
                                        dist = currentObject.position - currentObject.currentSystem.Sun.position;
                                    }
                                    dist.Normalize();
                                    effect.DirectionalLight0.Direction = dist * 1.5f;
                                    effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                    effect.SpecularPower = 128;

                                    effect.AmbientLightColor = currentObject.ambientColor * currentObject.ambientLightStrength;
                                    if (currentObject.isDisabled)
                                    {
                                        effect.AmbientLightColor = new Vector3(1, 0, 0);
                                    }

                                    // Textures are off and a fixed pale yellow ambient color
                                    // overrides the earlier ambient settings, so this pass draws a
                                    // flat tinted copy over the textured one.
                                    effect.TextureEnabled = false;

                                    effect.AmbientLightColor = new Vector3(1, 1, 0.8f);

                                    effect.World = transforms[mesh.ParentBone.Index] *
                                        Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale *
                                        currentObject.warpScale) *
                                        currentObject.currentRotMatrix *
                                        currentObject.currentOffMatrix;

                                    effect.View = View;
                                    effect.Projection = Projection;

                                    mesh.Draw();
                                }
                            }
                        }

                        // Every capScrapTurret, built or not, has its capture range drawn with the
                        // dotted circle model in its owner's color.
                        if (currentObject.typeOfObject == "capScrapTurret")
                        {
                            newBlendState = new BlendState();
                            newBlendState.ColorSourceBlend = Blend.SourceAlpha;
                            newBlendState.ColorDestinationBlend = Blend.Zero;
                            newBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                            newBlendState.AlphaDestinationBlend = Blend.Zero;
                            newBlendState.ColorBlendFunction = BlendFunction.Add;

                            graphicsDevice.BlendState = newBlendState;

                            // Depth testing is off, so the circle shows on top of anything already
                            // drawn.
                            newDepthState = new DepthStencilState();
                            newDepthState = DepthStencilState.None;
                            graphicsDevice.DepthStencilState = newDepthState;

                            foreach (var mesh in game.dottedCircle.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    var tempPlayer = new PlayerData();
                                    // The owner's PlayerData replaces the placeholder created on
                                    // the line above.
                                    tempPlayer = game.level1.getPlayerData(currentObject.owner);
                                    // Color channels go in unscaled, from 0 to 255; the multiply
                                    // below brings them down.
                                    effect.DiffuseColor = new Vector3(tempPlayer.color.R, tempPlayer.color.G, tempPlayer.color.B);

                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, tempPlayer);
                                    }

                                    // The clamp always leaves Alpha at 0.65.
                                    effect.Alpha = 1;
                                    if (effect.Alpha > 0.65)
                                    {
                                        effect.Alpha = (float)0.65;
                                    }

                                    // Each channel is multiplied by 0.65 / 128, so a channel of
                                    // 200 becomes about 1.016 and a channel of 255 about 1.295.
                                    effect.DiffuseColor *= effect.Alpha / 128.0f;

                                    // Circle size is captureRange times 0.0021, so a range of 1000
                                    // gives a scale of 2.1. The circle is centred on the object's
                                    // position rather than placed by its offset matrix.
                                    effect.World = transforms[mesh.ParentBone.Index] *
                                        Matrix.CreateScale(currentObject.captureRange * 0.0021f) *
                                        currentObject.currentRotMatrix *
                                        Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));

                                    effect.View = View;
                                    effect.Projection = Projection;
                                }

                                // Drawn once per mesh, after all of that mesh's effects are set.
                                mesh.Draw();
                            }
                        }

                        // While a capture is running, a solid circle in the capturing player's
                        // color, not the owner's, is drawn as well.
                        if (currentObject.typeOfObject == "capScrapTurret" && currentObject.isCapturing)
                        {
                            newBlendState = new BlendState();
                            newBlendState.ColorSourceBlend = Blend.SourceAlpha;
                            newBlendState.ColorDestinationBlend = Blend.Zero;
                            newBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                            newBlendState.AlphaDestinationBlend = Blend.Zero;
                            newBlendState.ColorBlendFunction = BlendFunction.Add;

                            graphicsDevice.BlendState = newBlendState;

                            newDepthState = new DepthStencilState();
                            newDepthState = DepthStencilState.None;
                            graphicsDevice.DepthStencilState = newDepthState;

                            foreach (var mesh in game.solidCircle.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    var tempPlayer = new PlayerData();
                                    tempPlayer = game.level1.getPlayerData(currentObject.capturingPlayer);
                                    effect.DiffuseColor = new Vector3(tempPlayer.color.R, tempPlayer.color.G, tempPlayer.color.B);

                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, tempPlayer);
                                    }

                                    effect.Alpha = 1;
                                    if (effect.Alpha > 0.65)
                                    {
                                        effect.Alpha = (float)0.65;
                                    }

                                    effect.DiffuseColor *= effect.Alpha / 128.0f;

                                    // The solid circle shrinks as captureTimer rises toward
                                    // captureTimerMax: at half the maximum it is half the dotted
                                    // circle's size, and at the maximum its scale reaches zero.
                                    effect.World = transforms[mesh.ParentBone.Index] *
                                        Matrix.CreateScale(currentObject.captureRange * 0.0021f *
                                        (1 - (currentObject.captureTimer / currentObject.captureTimerMax))) *
                                        currentObject.currentRotMatrix *
                                        Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));

                                    effect.View = View;
                                    effect.Projection = Projection;
                                }

                                mesh.Draw();
                            }
                        }
                    }
                }
            }

            // Default depth and alpha blending are restored before the instanced draw, since the
            // circle passes can leave depth testing off and a custom blend state in place.
            newDepthState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = newDepthState;
            graphicsDevice.BlendState = BlendState.AlphaBlend;

            // Green is used when no player's factionName matches the owner; if several match, the
            // last one wins.
            var teamColor = new Vector3(0, 1, 0);

            for (var i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == firstObject.owner)
                {
                    // Player color bytes are divided by 255 to give channels from 0 to 1.
                    teamColor = new Vector3((float)(game.level1.players[i].color.R / 255.0f),
                        (float)(game.level1.players[i].color.G / 255.0f),
                        (float)(game.level1.players[i].color.B / 255.0f));

                    if (game.gameSettings.colorReplacement == "On")
                    {
                        var tempColor = GetReplacementColorV(game, game.level1.players[i]);

                        // The replacement color is treated as 0 to 255 as well and scaled the same
                        // way.
                        teamColor = new Vector3((float)(tempColor.X / 255.0f),
                            (float)(tempColor.Y / 255.0f),
                            (float)(tempColor.Z / 255.0f));
                    }
                }
            }

            // The texture depends on objectTextureString. "n" picks by object type, while "e1" and
            // "u1" each pick a fixed texture. Any other value skips the instanced draw, so built
            // objects in this batch are not drawn.
            if (firstObject.objectTextureString == "n")
            {
                if (firstObject.typeOfObject == "fighter")
                {
                    // Only the fighter path and the e1 and u1 paths pass the first object's
                    // drawTransparentAlpha; every other path passes 1.0.
                    DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                        View, Projection, firstObject.drawTransparentAlpha,
                        fighterTextureGlass, "fighterTextureGlass", true, teamColor, firstObject.typeOfObject, true, false);
                }
                else if (firstObject.typeOfObject == "frigate1" || firstObject.typeOfObject == "frigate2" ||
                    firstObject.typeOfObject == "frigate3" || firstObject.typeOfObject == "frigate4" ||
                    firstObject.typeOfObject == "artilleryFrigate" || firstObject.typeOfObject == "bombFrigate" ||
                    firstObject.typeOfObject == "colonyShip1" || firstObject.typeOfObject == "colonyShip2" ||
                    firstObject.typeOfObject == "colonyShip3" || firstObject.typeOfObject == "colonyShip4" ||
                    firstObject.typeOfObject == "atmosphereFactory" || firstObject.typeOfObject == "mine" ||
                    firstObject.typeOfObject == "planetCannon" || firstObject.typeOfObject == "tradeStation")
                {
                    // frigate1 alone uses frigateTexture; every other type in this group uses
                    // empireTexture.
                    if (firstObject.typeOfObject == "frigate1")
                    {
                        DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                        View, Projection, 1.0f,
                        frigateTexture, "frigateTexture", true, teamColor, firstObject.typeOfObject, true, false);
                    }
                    else
                    {
                        DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                        View, Projection, 1.0f,
                        empireTexture, "empireTexture", true, teamColor, firstObject.typeOfObject, true, false);
                    }
                }
                else if (firstObject.typeOfObject == "cruiser1")
                {
                    DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                        View, Projection, 1.0f,
                        cruiserTexture, "cruiserTexture", true, teamColor, firstObject.typeOfObject, true, false);
                }
                else if (firstObject.typeOfObject == "CommandShip" || firstObject.typeOfObject == "CommandShip2" ||
                    firstObject.typeOfObject == "CommandShip3" || firstObject.typeOfObject == "CommandShip4" )
                {
                    DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                        View, Projection, 1.0f,
                        unionTexture, "unionTexture", true, teamColor, firstObject.typeOfObject, true, false);
                }
                else if (firstObject.typeOfObject == "frigate1U" || firstObject.typeOfObject == "frigate2U" ||
                    firstObject.typeOfObject == "frigate3U" || firstObject.typeOfObject == "frigate4U" ||
                    firstObject.typeOfObject == "uArtilleryCruiser" || firstObject.typeOfObject == "uAssaultCruiser" ||
                    firstObject.typeOfObject == "uCruiser1" || firstObject.typeOfObject == "UColonyShip1" ||
                    firstObject.typeOfObject == "UColonyShip2" || firstObject.typeOfObject == "UColonyShip3" ||
                    firstObject.typeOfObject == "UColonyShip4" || firstObject.typeOfObject == "atmosphereFactoryU" ||
                    firstObject.typeOfObject == "mineU" || firstObject.typeOfObject == "planetCannonU" ||
                    firstObject.typeOfObject == "tradeStationU" )
                {
                    DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                    View, Projection, 1.0f,
                    unionTexture, "unionTexture", true, teamColor, firstObject.typeOfObject, true, false);
                }
                else if (firstObject.typeOfObject == "flagship")
                {

                }
                else
                {
                    // Types not listed above, except flagship, which draws nothing here, use the
                    // texture on the first effect of the model's first mesh.
                    DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                    View, Projection, 1.0f,
                    ((BasicEffect)currentModel.Meshes[0].Effects[0]).Texture, "null", true, teamColor, firstObject.typeOfObject, true, false);
                }
            }
            else if (firstObject.objectTextureString == "e1")
            {
                DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                    View, Projection, firstObject.drawTransparentAlpha,
                    empireTexture, "empireTexture", true, teamColor, firstObject.typeOfObject, true, false);
            }
            else if (firstObject.objectTextureString == "u1")
            {
                DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                    View, Projection, firstObject.drawTransparentAlpha,
                    unionTexture, "unionTexture", true, teamColor, firstObject.typeOfObject, true, false);
            }
        }

        /// <summary>
        /// Batches the same way as the method above, but over game.RandomCrates filtered by
        /// inCrateType. There is no owner filter, no per-frame record, no construction pass and no
        /// capture circle.
        /// </summary>
        public virtual void DrawEveryInstanceOfRandomCrate(string inCrateType, Game1 game, AdjustedGameTime gameTime,
            GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool found = false;

            for (var i = 0; i < game.RandomCrates.Count; i++)
            {
                if (game.RandomCrates[i].typeOfObject == inCrateType)
                {
                    // The first crate of the type supplies the model, lighting and owner for the
                    // batch.
                    firstObject = game.RandomCrates[i];
                    found = true;
                    i = game.RandomCrates.Count;
                }
            }

            // Nothing is drawn when no crate has this type or the first one has no model.
            if (!found) return;
            if (firstObject.objectModel == null) return;

            instanceCounter = 0;

            // Every crate of the type is counted, whatever its percentBuilt.
            for (var i = 0; i < game.RandomCrates.Count; i++)
            {
                if (game.RandomCrates[i].typeOfObject == inCrateType)
                {
                    instanceCounter++;
                }
            }

            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);

            BlendState newBlendState = new BlendState();
            DepthStencilState newDepthState = new DepthStencilState();

            currentModel = firstObject.objectModel;

            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            var transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);

            newDepthState = new DepthStencilState();

            graphicsDevice.BlendState = BlendState.AlphaBlend;
            newDepthState = new DepthStencilState();
            newDepthState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = newDepthState;

            instanceCounter = 0;

            for (var i = 0; i < game.RandomCrates.Count; i++)
            {
                if (game.RandomCrates[i].typeOfObject == inCrateType)
                {
                    currentObject = game.RandomCrates[i];

                    if (currentModel != null)
                    {
                        newDepthState = new DepthStencilState();
                        newDepthState = DepthStencilState.Default;
                        graphicsDevice.DepthStencilState = newDepthState;
                        graphicsDevice.BlendState = BlendState.AlphaBlend;

                        if (currentObject.percentBuilt < 100)
                        {
                            // Build progress sets the alpha, so 40 percent gives 0.4; unfinished
                            // crates get no separate draw in this method.
                            currentObject.drawTransparentAlpha = (float)(currentObject.percentBuilt / 100f);
                        }

                        var meshCount = 0;

                        foreach (var mesh in currentModel.Meshes)
                        {

                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                meshCount += 1;

                                effect.Alpha = currentObject.drawTransparentAlpha;
                                effect.LightingEnabled = true;
                                effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                effect.DirectionalLight0.Direction = currentObject.direction;

                                var dist = new Vector3(0, -1, 0);

                                if (currentObject.currentSystem.Sun != null)
                                {
                                    dist = currentObject.position - currentObject.currentSystem.Sun.position;
                                }

                                dist.Normalize();

                                effect.DirectionalLight0.Direction = dist * 1.5f;
                                effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                effect.SpecularPower = 128;

                                effect.AmbientLightColor = currentObject.ambientColor * currentObject.ambientLightStrength;
                                if (currentObject.isDisabled)
                                {
                                    effect.AmbientLightColor = new Vector3(1, 0, 0);
                                }

                                effect.TextureEnabled = true;

                                // As in the object method, the first effect of each fully built
                                // crate adds one scale, rotation and offset matrix.
                                if (currentObject.percentBuilt >= 100 && meshCount <= 1)
                                {
                                    instanceTransforms[instanceCounter] = Matrix.CreateScale(
                                        currentObject.displayScale * currentObject.size * currentObject.buildingScale *
                                        currentObject.warpScale) *
                                            currentObject.currentRotMatrix *
                                            currentObject.currentOffMatrix;

                                    colorArray[instanceCounter] = new Color(1, 1, 1, 255);

                                    instanceCounter += 1;
                                }
                            }
                        }
                    }
                }
            }

            newDepthState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = newDepthState;
            graphicsDevice.BlendState = BlendState.AlphaBlend;

            // The team color comes from the first crate's owner and stays green when no player
            // matches.
            var teamColor = new Vector3(0, 1, 0);

            for (var i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == firstObject.owner)
                {
                    teamColor = new Vector3((float)(game.level1.players[i].color.R / 255.0f),
                        (float)(game.level1.players[i].color.G / 255.0f),
                        (float)(game.level1.players[i].color.B / 255.0f));

                    if (game.gameSettings.colorReplacement == "On")
                    {
                        var tempColor = GetReplacementColorV(game, game.level1.players[i]);

                        teamColor = new Vector3((float)(tempColor.X / 255.0f),
                            (float)(tempColor.Y / 255.0f),
                            (float)(tempColor.Z / 255.0f));
                    }
                }
            }

            // Crates always draw with unionTexture at alpha 1.0.
            DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray,
                    View, Projection, 1.0f,
                    unionTexture, "unionTexture", true, teamColor, firstObject.typeOfObject, true, false);
        }
    }
}
