/*
 * Draws translucent shield meshes for every object of one type and owner in a single
 * hardware-instanced call. One variant expands each group object into its selection members; the
 * other draws each object once. Both find a first matching object to supply model, lighting and
 * owner, count the matches to size the shared instanceTransforms and colorArray fields, then fill
 * one world matrix and one tint per instance. They then switch to additive, depth-read-only
 * blending, compute a faction tint and pass everything to DrawModelHardwareInstancing. The methods
 * work through class fields such as firstObject, currentObject, currentModel, the lights and
 * expandAmount, so after a call those hold values from the last object processed.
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
        /// Draws shields for the selection members of group objects whose type and owner match
        /// objectInfo; inDrawGlassShields picks the glass model when the first member has one.
        /// </summary>
        public virtual void DrawEveryInstanceOfGroupMembersShieldsI(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, bool inDrawGlassShields)
        {
            // Starting value for group members; raised to 3 below once any fighter member is met,
            // and not lowered again during this call.
            expandAmount = 2;

            // Check to see if we have any objects visible of this type and owner type.  If we don't don't perform the loop.

            bool someMembersFound = false;

            // Finds the first object that matches type and owner and has at least one selection
            // member. Its first member becomes firstObject, the source of model, lighting and
            // faction. Visibility is not checked here, unlike the loops below.
            for (int j = 0; j < idList.Count; j++)
            {
                // FindObjectWithIndex gives -1 for an id with no active object; every loop skips
                // such ids.
                int objectLocation = game.FindObjectWithIndex(idList[j]);
                if (objectLocation != -1 && game.ActiveObjects[objectLocation].typeOfObject == objectInfo.type && game.ActiveObjects[objectLocation].selectionObjects.Count > 0
                    
                    && game.ActiveObjects[objectLocation].owner == objectInfo.owner)
                {
                    firstObject = game.ActiveObjects[objectLocation].selectionObjects[0];

                    someMembersFound = true;

                    // Setting j to the list length ends the loop after the first match.
                    j = idList.Count;
                }
            }

            // With no match nothing is drawn, and the arrays and shared fields keep what the
            // previous call left in them.
            if (someMembersFound == false)
            {
                return;
            }

            instanceCounter = 0;

            // Each matching object with groupObjetMembersVisible set adds all its selection
            // members. For example, two visible groups of 3 and 5 members give 8 instances. If no
            // matched object is visible the count stays 0, and the draw call further down still
            // runs with empty arrays.
            for (int j = 0; j < idList.Count; j++)     // Check total instance counts for all subobjects in an object
            {
                int objectLocation = game.FindObjectWithIndex(idList[j]);
                if (objectLocation != -1 && game.ActiveObjects[objectLocation].typeOfObject == objectInfo.type && game.ActiveObjects[objectLocation].owner == objectInfo.owner && game.ActiveObjects[objectLocation].groupObjetMembersVisible == true)
                {
                    for (int k = 0; k < game.ActiveObjects[objectLocation].selectionObjects.Count; k++)
                    {
                        instanceCounter++;
                    }
                }
            }

            // The arrays are sized exactly to this count and filled by a running index, so the
            // fill loop must use the very same filter. A mismatch would index past the end or
            // leave stale entries from an earlier call.
            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);

            BlendState tempAreEffects = new BlendState();
            DepthStencilState dssEnabled = new DepthStencilState();

            // The glass model is used only when requested and present; otherwise the regular model
            // is used. One model serves every instance in the batch.
            if (inDrawGlassShields == true && firstObject.glassModel != null)
            {
                currentModel = firstObject.glassModel;
            }
            else
            {
                currentModel = firstObject.objectModel;
            }

            // Initial lighting from the first member's star system; the fill loop overwrites both
            // fields for each instance.
            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;


            // Absolute bone transforms of the shared model, computed once and passed to the draw
            // call alongside the per-instance matrices.
            Matrix[] transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);

            dssEnabled = new DepthStencilState();
            // This depth and blend state holds only while the instance data is filled; both are
            // replaced just before the draw call.
            dssEnabled = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = dssEnabled;   // Enable Z buffer

            graphicsDevice.BlendState = BlendState.AlphaBlend;   // .Additive for Enegy Shield effects, Opaque for everything else

            instanceCounter = 0;

           for (int j = 0; j < idList.Count; j++)     // Fill the instance transforms for all subobjects in an object
            {
                // Same filter as the counting loop, which keeps instanceCounter within the resized
                // arrays.
                int objectLocation = game.FindObjectWithIndex(idList[j]);
                if (objectLocation != -1 && game.ActiveObjects[objectLocation].typeOfObject == objectInfo.type && game.ActiveObjects[objectLocation].owner == objectInfo.owner && game.ActiveObjects[objectLocation].groupObjetMembersVisible == true)
                {
                    for (int k = 0; k < game.ActiveObjects[objectLocation].selectionObjects.Count; k++)
                    {
                        currentObject = game.ActiveObjects[objectLocation].selectionObjects[k];
                        // Moves every weapon of the member to the member's position, so this draw
                        // pass also writes to the game objects.
                        for (int z = 0; z < currentObject.Weapons.Count; z++)
                        {
                            currentObject.Weapons[z].position = currentObject.position;
                        }

                        bool areTransparent = currentObject.drawTransparent;

                        // For buildings the alpha is first reset to 1. Any build under 100 percent
                        // then overrides it, so percentBuilt 40 gives drawTransparentAlpha 0.4.
                        if (currentObject.isBuilding == true)
                        {
                            currentObject.drawTransparentAlpha = 1.0f;
                        }

                        if (currentObject.percentBuilt < 100.0f)
                        {
                            areTransparent = true;
                            currentObject.drawTransparentAlpha = (float)(currentObject.percentBuilt / 100f);
                        }
                        
                        // Overwritten for every instance, so once the loop ends these fields hold
                        // the last instance's system lights.
                        diffuseLight = currentObject.currentSystem.systemLight;
                        ambientLight = currentObject.currentSystem.systemLightA;

                        Vector3 lightDir = new Vector3(0f, 0f, 0f);
                        lightDir = currentObject.position - currentObject.currentSystem.Sun.position;
                        lightDir.Normalize();

                        float scale = 0.33f;

                        scale = 0.33f;

                        Vector3 forceScale = new Vector3(1.25f, 1.25f, 1.25f);

                        scale = 0.5f;
                        scale = 0.666f;

                        if (currentObject.typeOfObject == "UFighter")
                        {
                            forceScale = new Vector3(1.25f, 1.25f, 1.25f);
                            scale = 0.8f;
                        }

                        if (currentObject.typeOfObject == "UHeavyFighter")
                        {
                            forceScale = new Vector3(1.1f, 1.2f, 1.2f);
                            scale = 0.8f;
                        }
                        if (currentObject.typeOfObject == "fighter")
                        {
                            forceScale = new Vector3(1.35f, 1.35f, 1.35f);
                            scale = 0.7f;
                        }
                        
                        if (currentObject.typeOfObject == "advancedFighter1")
                        {
                            forceScale = new Vector3(1.15f, 1.15f, 1.15f);
                            scale = 0.7f;
                        }
                        if (currentObject.typeOfObject == "UAdvancedFighter1")
                        {
                            forceScale = new Vector3(1.35f, 1.35f, 1.35f);
                            scale = 0.7f;
                        }
                        if (currentObject.typeOfObject == "heavyFighter")
                        {
                            forceScale = new Vector3(1.3f, 1.3f, 1.3f);
                            scale = 0.8f;
                        }
                        
                        ///// Frigates and bigger
                        
                        if (currentObject.typeOfObject == "frigate4" || currentObject.typeOfObject == "frigate4U" || currentObject.typeOfObject == "frigate2" || currentObject.typeOfObject == "colonyShip1" || currentObject.typeOfObject == "colonyShip2" || currentObject.typeOfObject == "colonyShip3"
                            || currentObject.typeOfObject == "colonyShip4" || currentObject.typeOfObject == "UColonyShip1" || currentObject.typeOfObject == "UColonyShip2" || currentObject.typeOfObject == "UColonyShip3" || currentObject.typeOfObject == "UColonyShip4")
                        {
                            forceScale = new Vector3(1.075f, 1.15f, 1.15f);
                        } 
                        if (currentObject.typeOfObject == "artilleryFrigate")
                        {
                            forceScale = new Vector3(1.1f, 1.15f, 1.15f);
                        }
                        if (currentObject.typeOfObject == "frigate3")
                        {
                            forceScale = new Vector3(1.15f, 1.15f, 1.15f);
                        }
                        if (currentObject.typeOfObject == "frigate3U")
                        {
                            forceScale = new Vector3(1.1f, 1.1f, 1.1f);
                        }
                        if (currentObject.typeOfObject == "frigate1")
                        {
                            forceScale = new Vector3(1.2f, 1.1f, 1.2f);
                        }
                        if (currentObject.typeOfObject == "frigate1U")
                        {
                            forceScale = new Vector3(1.25f, 1.075f, 1.25f);
                        }
                        if (currentObject.typeOfObject == "tradeShip")
                        {
                            forceScale = new Vector3(1.1f, 1.15f, 1.15f);
                        }
                        
                        if (currentObject.typeOfObject == "harvester")
                        {
                            scale = 0.25f;
                        }
                        if (currentObject.typeOfObject == "mcs")
                        {
                            forceScale = new Vector3(1.025f, 1.025f, 1.025f);
                            scale = 0.666f;
                        }
                        if (currentObject.typeOfObject == "bombFrigate")
                        {
                            forceScale = new Vector3(1.2f, 1.2f, 1.2f);
                            scale = 0.7f;
                        }

                        if (currentObject.isBuilding == true)
                        {
                            forceScale = new Vector3(1.025f, 1.025f, 1.025f);
                            scale = 0.666f;
                        }
                        if (currentObject.typeOfObject == "cruiserShipyard" || currentObject.typeOfObject == "superLaser")
                        {
                            forceScale = new Vector3(1.025f, 1.005f, 1.025f);
                            scale = 0.666f;
                        }

                        // The values set here are the ones the instance matrix and tint below
                        // receive.
                        scale = 0.75f;
                        forceScale = new Vector3(1.0f, 1.0f, 1.0f);

                        // expandAmount is a field, so once a fighter sets it to 3 it stays 3 for
                        // the remaining members and for the draw call.
                        if (currentObject.isFighter == true)
                        {
                            expandAmount = 3;
                        }

                        // The world matrix applies scale, then rotation, then offset, in XNA's
                        // row-vector order. The scale vector is displayScale times size times
                        // buildingScale times forceScale times warpScale, per axis. For example,
                        // displayScale 2, size 1.5 and the other factors at 1 give 3 on each axis.
                        instanceTransforms[instanceCounter] = Matrix.CreateScale((currentObject.displayScale * currentObject.size) * currentObject.buildingScale * forceScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                        // The tint is white and only its alpha varies; 0.75 becomes byte alpha
                        // 191, which the additive blend below uses as the source factor.
                        colorArray[instanceCounter] = new Color(1f, 1f, 1f, scale);

                        // Running index into the arrays sized by the counting loop.
                        instanceCounter++;
                    }
                }
            }

            // Additive blend: each channel becomes source times source alpha plus the existing
            // destination. Shields therefore brighten whatever is behind them, and overlapping
            // shields add up. With alpha 191/255, a source red of 1 adds about 0.75.
            tempAreEffects = new BlendState();
            tempAreEffects.ColorSourceBlend = Blend.SourceAlpha;
            tempAreEffects.ColorDestinationBlend = Blend.One;
            tempAreEffects.AlphaSourceBlend = Blend.SourceAlpha;
            tempAreEffects.AlphaDestinationBlend = Blend.One;
            tempAreEffects.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = tempAreEffects;

            dssEnabled = new DepthStencilState();
            // DepthRead tests each pixel against the depth buffer without writing to it. Shields
            // stay hidden behind nearer geometry, but they do not hide one another.
            dssEnabled = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = dssEnabled;   // Enable Z buffer

            // Green is the fallback tint when no player's factionName matches the owner.
            Vector3 playersColor = new Vector3(0f, 1f, 0f);

            // The loop does not stop at a match, so if several players share the faction name, the
            // last one decides the tint.
            for (int k = 0; k < game.level1.players.Count; k++)
            {
                if (game.level1.players[k].factionName == firstObject.owner)
                {
                    // Maps each 0..255 channel to (c + 155) / 410, so 0 gives about 0.378 and 255
                    // gives 1.0, which keeps dark faction colors visible. The result is scaled by
                    // firstObject's ambientLightStrength. The color is looked up by owner through
                    // getPlayerData rather than read from players[k].
                    playersColor = new Vector3(
                        (game.level1.getPlayerData(firstObject.owner).color.R + 155) / 410f,
                        (game.level1.getPlayerData(firstObject.owner).color.G + 155) / 410f,
                        (game.level1.getPlayerData(firstObject.owner).color.B + 155) / 410f) * firstObject.ambientLightStrength;

                    // Only the exact string "On" enables this; the color from GetReplacementColorV
                    // then replaces the faction color through the same mapping.
                    if (game.gameSettings.colorReplacement == "On")
                    {
                        Vector3 col = GetReplacementColorV(game, game.level1.players[k]);
                        playersColor = new Vector3(
                        (col.X + 155f) / 410f,
                        (col.Y + 155f) / 410f,
                        (col.Z + 155f) / 410f) * firstObject.ambientLightStrength;
                    }
                }
            }

            
            if (firstObject.typeOfObject == "fighter" || firstObject.typeOfObject == "heavyFighter" || firstObject.typeOfObject == "advancedFighter1")
            {
                // Receives the shared model and bone transforms, every per-instance matrix and
                // tint, the shield texture under the parameter name "shieldTexture", and the
                // faction tint.
                DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray, View, Projection, 1.0f, shieldTexture, "shieldTexture", true, playersColor, firstObject.typeOfObject, false, true);
            }
            else
            {
                DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray, View, Projection, 1.0f, shieldTexture, "shieldTexture", true, playersColor, firstObject.typeOfObject, false, true);
            }
        }


        /// <summary>
        /// Draws one shield per object, not per selection member, for objects that match
        /// objectInfo's type and owner and are visibleToPlayer, always using each object's regular
        /// model.
        /// </summary>
        public virtual void DrawEveryInstanceOfShieldsI(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Starting value for this variant; nothing later in this method changes it.
            expandAmount = 1;
            
            // Check to see if we have any objects visible of this type and owner type.  If we don't don't perform the loop.
            
            bool someMembersFound = false;

            // The first object matching type and owner becomes firstObject and supplies model,
            // lighting and faction. As in the group variant, visibility is not required for this
            // pick.
            for (int j = 0; j < idList.Count; j++)
            {
                int objectLocation = game.FindObjectWithIndex(idList[j]);
                if (objectLocation != -1 && game.ActiveObjects[objectLocation].typeOfObject == objectInfo.type
                    && game.ActiveObjects[objectLocation].owner == objectInfo.owner)
                {
                    firstObject = game.ActiveObjects[objectLocation];

                    someMembersFound = true;

                    // Ends the search at the first match.
                    j = idList.Count;
                }
            }

            if (someMembersFound == false)
            {
                // No match: nothing is drawn and the shared arrays keep their previous contents.
                return;
            }

            instanceCounter = 0;

            // One instance per matching object that is visible to the player. For example, five
            // matches of which three are visible give 3, and zero visible gives empty arrays.
            for (int j = 0; j < idList.Count; j++)     // Check total instance counts for all subobjects in an object
            {
                int objectLocation = game.FindObjectWithIndex(idList[j]);
                if (objectLocation != -1 && game.ActiveObjects[objectLocation].typeOfObject == objectInfo.type && game.ActiveObjects[objectLocation].owner == objectInfo.owner && game.ActiveObjects[objectLocation].visibleToPlayer == true)
                {
                    instanceCounter++;
                }
            }

            // Sized to the count, so the fill loop below must apply exactly the same filter.
            Array.Resize(ref instanceTransforms, instanceCounter);
            Array.Resize(ref colorArray, instanceCounter);

            BlendState tempAreEffects = new BlendState();
            DepthStencilState dssEnabled = new DepthStencilState();

            // Always the regular model; this variant has no glass option.
            currentModel = firstObject.objectModel;

            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            // Absolute bone transforms of the shared model, passed with the instance matrices.
            Matrix[] transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);

            dssEnabled = new DepthStencilState();
            dssEnabled = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = dssEnabled;   // Enable Z buffer

            graphicsDevice.BlendState = BlendState.AlphaBlend;   // .Additive for Enegy Shield effects, Opaque for everything else

            instanceCounter = 0;

            for (int j = 0; j < idList.Count; j++)     // Fill the instance transforms for all visible objects
            {
                int objectLocation = game.FindObjectWithIndex(idList[j]);
                // Same filter as the counting loop, so every counted object fills exactly one
                // slot.
                if (objectLocation != -1 && game.ActiveObjects[objectLocation].typeOfObject == objectInfo.type && game.ActiveObjects[objectLocation].owner == objectInfo.owner && game.ActiveObjects[objectLocation].visibleToPlayer == true)
                {
                    currentObject = game.ActiveObjects[objectLocation];

                    bool areTransparent = currentObject.drawTransparent;

                    // For buildings the alpha is reset to 1, then a partial build overrides it, so
                    // percentBuilt 25 gives 0.25. Unlike the group variant, weapon positions are
                    // not touched and expandAmount stays 1.
                    if (currentObject.isBuilding == true)
                    {
                        currentObject.drawTransparentAlpha = 1.0f;
                    }

                    if (currentObject.percentBuilt < 100.0f)
                    {
                        currentObject.drawTransparentAlpha = (float)(currentObject.percentBuilt / 100f);
                    }
                    
                    // Rewritten per object, so the fields end up with the last object's system
                    // lights.
                    diffuseLight = currentObject.currentSystem.systemLight;
                    ambientLight = currentObject.currentSystem.systemLightA;

                    Vector3 lightDir = new Vector3(0f, 0f, 0f);
                    lightDir = currentObject.position - currentObject.currentSystem.Sun.position;
                    lightDir.Normalize();

                    float scale = 0.33f;

                    scale = 0.33f;

                    Vector3 forceScale = new Vector3(1.25f, 1.25f, 1.25f);

                    scale = 0.5f;
                    scale = 0.666f;

                    if (currentObject.typeOfObject == "UFighter")
                    {
                        forceScale = new Vector3(1.25f, 1.25f, 1.25f);
                        scale = 0.8f;
                    }

                    if (currentObject.typeOfObject == "UHeavyFighter")
                    {
                        forceScale = new Vector3(1.1f, 1.2f, 1.2f);
                        scale = 0.8f;
                    }
                    if (currentObject.typeOfObject == "fighter")
                    {
                        forceScale = new Vector3(1.35f, 1.35f, 1.35f);
                        scale = 0.7f;
                    }
                    
                    if (currentObject.typeOfObject == "advancedFighter1")
                    {
                        forceScale = new Vector3(1.15f, 1.15f, 1.15f);
                        scale = 0.7f;
                    }
                    if (currentObject.typeOfObject == "UAdvancedFighter1")
                    {
                        forceScale = new Vector3(1.35f, 1.35f, 1.35f);
                        scale = 0.7f;
                    }
                    if (currentObject.typeOfObject == "heavyFighter")
                    {
                        forceScale = new Vector3(1.3f, 1.3f, 1.3f);
                        scale = 0.8f;
                    }
                    
                    ///// Frigates and bigger
                    
                    if (currentObject.typeOfObject == "frigate4" || currentObject.typeOfObject == "frigate4U" || currentObject.typeOfObject == "frigate2" || currentObject.typeOfObject == "colonyShip1" || currentObject.typeOfObject == "colonyShip2" || currentObject.typeOfObject == "colonyShip3"
                        || currentObject.typeOfObject == "colonyShip4" || currentObject.typeOfObject == "UColonyShip1" || currentObject.typeOfObject == "UColonyShip2" || currentObject.typeOfObject == "UColonyShip3" || currentObject.typeOfObject == "UColonyShip4")
                    {
                        forceScale = new Vector3(1.075f, 1.15f, 1.15f);
                    } 
                    if (currentObject.typeOfObject == "artilleryFrigate")
                    {
                        forceScale = new Vector3(1.1f, 1.15f, 1.15f);
                    }
                    if (currentObject.typeOfObject == "frigate3")
                    {
                        forceScale = new Vector3(1.15f, 1.15f, 1.15f);
                    }
                    if (currentObject.typeOfObject == "frigate3U")
                    {
                        forceScale = new Vector3(1.1f, 1.1f, 1.1f);
                    }
                    if (currentObject.typeOfObject == "frigate1")
                    {
                        forceScale = new Vector3(1.2f, 1.1f, 1.2f);
                    }
                    if (currentObject.typeOfObject == "frigate1U")
                    {
                        forceScale = new Vector3(1.25f, 1.075f, 1.25f);
                    }
                    if (currentObject.typeOfObject == "tradeShip")
                    {
                        forceScale = new Vector3(1.1f, 1.15f, 1.15f);
                    }
                    
                    if (currentObject.typeOfObject == "harvester")
                    {
                        scale = 0.25f;
                    }
                    if (currentObject.typeOfObject == "mcs")
                    {
                        forceScale = new Vector3(1.025f, 1.025f, 1.025f);
                        scale = 0.666f;
                    }
                    if (currentObject.typeOfObject == "bombFrigate")
                    {
                        forceScale = new Vector3(1.2f, 1.2f, 1.2f);
                        scale = 0.7f;
                    }

                    if (currentObject.isBuilding == true)
                    {
                        forceScale = new Vector3(1.025f, 1.025f, 1.025f);
                        scale = 0.666f;
                    }
                    if (currentObject.typeOfObject == "cruiserShipyard" || currentObject.typeOfObject == "superLaser")
                    {
                        forceScale = new Vector3(1.025f, 1.005f, 1.025f);
                        scale = 0.666f;
                    }

                    // The values set here are the ones the instance matrix and tint below receive.
                    scale = 0.75f;
                    forceScale = new Vector3(1.0f, 1.0f, 1.0f);

                    // Scale, then rotation, then offset, as in the group variant. The per-axis
                    // scale is displayScale times size times buildingScale times forceScale times
                    // warpScale.
                    instanceTransforms[instanceCounter] = Matrix.CreateScale((currentObject.displayScale * currentObject.size) * currentObject.buildingScale * forceScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                    // White tint whose alpha, 0.75 or byte 191, is the source factor of the
                    // additive blend.
                    colorArray[instanceCounter] = new Color(1f, 1f, 1f, scale);

                    instanceCounter++;
                }
            }

            // Additive blend: output is source times source alpha plus destination, so shields
            // glow over the scene and overlaps accumulate.
            tempAreEffects = new BlendState();
            tempAreEffects.ColorSourceBlend = Blend.SourceAlpha;
            tempAreEffects.ColorDestinationBlend = Blend.One;
            tempAreEffects.AlphaSourceBlend = Blend.SourceAlpha;
            tempAreEffects.AlphaDestinationBlend = Blend.One;
            tempAreEffects.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = tempAreEffects;

            dssEnabled = new DepthStencilState();
            // Depth is tested but not written, so shields are hidden behind nearer geometry but
            // never by each other.
            dssEnabled = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = dssEnabled;   // Enable Z buffer

            // Green fallback when no player's factionName equals the owner.
            Vector3 playersColor = new Vector3(0f, 1f, 0f);

            // No early exit, so the last player with a matching faction name sets the tint.
            for (int k = 0; k < game.level1.players.Count; k++)
            {
                if (game.level1.players[k].factionName == firstObject.owner)
                {
                    // (c + 155) / 410 lifts each channel into roughly 0.378 to 1.0, so 0 maps to
                    // about 0.378 and 255 to 1.0. The result is then scaled by firstObject's
                    // ambientLightStrength.
                    playersColor = new Vector3(
                        (game.level1.getPlayerData(firstObject.owner).color.R + 155) / 410f,
                        (game.level1.getPlayerData(firstObject.owner).color.G + 155) / 410f,
                        (game.level1.getPlayerData(firstObject.owner).color.B + 155) / 410f) * firstObject.ambientLightStrength;

                    // With the setting exactly "On", the replacement color goes through the same
                    // mapping and replaces the faction color.
                    if (game.gameSettings.colorReplacement == "On")
                    {
                        Vector3 col = GetReplacementColorV(game, game.level1.players[k]);
                        playersColor = new Vector3(
                        (col.X + 155f) / 410f,
                        (col.Y + 155f) / 410f,
                        (col.Z + 155f) / 410f) * firstObject.ambientLightStrength;
                    }
                }
            }

            
            if (firstObject.typeOfObject == "fighter" || firstObject.typeOfObject == "heavyFighter" || firstObject.typeOfObject == "advancedFighter1")
            {
                // Draws all instances in one call with the shared model, the bone transforms, the
                // filled arrays, the shield texture and the faction tint.
                DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray, View, Projection, 1.0f, shieldTexture, "shieldTexture", true, playersColor, firstObject.typeOfObject, false, true);
            }
            else
            {
                DrawModelHardwareInstancing(currentModel, transforms, instanceTransforms, colorArray, View, Projection, 1.0f, shieldTexture, "shieldTexture", true, playersColor, firstObject.typeOfObject, false, true);
            }
        }

    }
}
