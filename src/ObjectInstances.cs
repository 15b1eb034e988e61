/*
 * Draws translucent shield shells and highlight overlays for all active objects of one type and
 * owner, as part of the ObjectInstance partial class. Both methods take a list of object ids,
 * resolve each one through game.FindObjectWithIndex into game.ActiveObjects, and keep only entries
 * whose typeOfObject and owner match the given VisibleObjectData. A first pass finds one matching
 * object and stores it in the shared firstObject field, whose model supplies the bone transforms
 * used for every instance. A second pass stores each match in currentObject, writes lighting,
 * alpha and world matrices into the model's BasicEffects and draws each mesh. Both methods change
 * the graphics device's blend and depth state for the objects they draw and do not restore it, and
 * they clear per-object one-shot flags as they go.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
    {
    public partial class ObjectInstance
        {
        /// <summary>
        /// Draws an additive, translucent shield around each matching unit that has shields. It
        /// draws the type's shieldModel when firstObject has one, and otherwise draws the object's
        /// own model again with a per-type alpha. This writes the shared fields firstObject,
        /// currentObject, currentModel, diffuseLight and ambientLight, so other code that reads
        /// those fields sees the last values set here.
        /// </summary>
        public virtual void DrawEveryInstanceOfShields(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
            {
            //find the first instance of this object in its list and get a few important variables from the per-object version of this function
            bool objectFound = false;

            // The first pass only needs one match. An id with no active object, or an object whose
            // type or owner differs from objectInfo, is skipped rather than ending the search.
            for (int i = 0; i < idList.Count; i++)
                {
                int currentActiveObjectIndex = game.FindObjectWithIndex(idList[i]);

                // FindObjectWithIndex returns -1 for an id that has no active object, and the
                // first test of this condition guards the ActiveObjects lookups that follow it.
                if (currentActiveObjectIndex != -1 && game.ActiveObjects[currentActiveObjectIndex].typeOfObject == objectInfo.type && game.ActiveObjects[currentActiveObjectIndex].owner == objectInfo.owner)
                    {
                    firstObject = game.ActiveObjects[currentActiveObjectIndex];//in case of any instance-based issues, find the first of each object-type before running the foreach loop for that mesh
                    objectFound = true;//no point in drawing shields using a null model reference (and no point in using the instancing method if there are no objects that use it), so break if there are no shields found
                    i = idList.Count;//stop looping
                    }
                }

            // With no match, firstObject may still hold an object from an earlier call or be null,
            // so the method returns before reading its model.
            if (objectFound == false)
                return;

            // These locals are replaced for every object drawn below, so the instances created
            // here are only starting values.
            BlendState shieldBlendState = new BlendState();
            DepthStencilState shieldDepthState = new DepthStencilState();

            //draw the shields for the first instance
            currentModel = firstObject.objectModel;
            // The model and the system lights come from the first match only. Every instance in
            // this pass is drawn using that model's meshes and bone transforms.
            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            // The absolute bone transforms are computed once, from the first match's model, and
            // reused for every object in the loop below. Each mesh's world matrix starts from
            // transforms[mesh.ParentBone.Index].
            Matrix[] transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);

            //draw shields for everything of this type
            for (int j = 0; j < idList.Count; j++)
                {
                // The second pass applies the same id lookup and type and owner filter as the
                // first, so the first match is drawn again here along with the others.
                int currentActiveObjectIndex = game.FindObjectWithIndex(idList[j]);
                if (currentActiveObjectIndex != -1 && game.ActiveObjects[currentActiveObjectIndex].typeOfObject == objectInfo.type && game.ActiveObjects[currentActiveObjectIndex].owner == objectInfo.owner)
                    {
                    currentObject = game.ActiveObjects[currentActiveObjectIndex];
                    // Only single units with hasShields set get a shield. Groups and objects that
                    // are not units are passed over, and nothing on the device is changed for
                    // them.
                    if (currentObject.isUnit && currentObject.isGroup == false && currentObject.hasShields == true)
                        {
                        float distanceFromCamera = 0;
                        distanceFromCamera = Vector3.Distance(currentObject.position, game.cameraPosition);

                        // This blend is additive: the result is the source colour times the source
                        // alpha, added to what is already on screen. The shield therefore only
                        // brightens the ship and the scene behind it.
                        shieldBlendState = new BlendState();
                        shieldBlendState.ColorSourceBlend = Blend.SourceAlpha;
                        shieldBlendState.ColorDestinationBlend = Blend.One;
                        shieldBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                        shieldBlendState.AlphaDestinationBlend = Blend.One;
                        shieldBlendState.ColorBlendFunction = BlendFunction.Add;

                        graphicsDevice.BlendState = shieldBlendState;

                        // DepthRead tests against the depth buffer but does not write to it. The
                        // shield is hidden by nearer geometry, but it never blocks anything drawn
                        // after it.
                        shieldDepthState = new DepthStencilState();
                        shieldDepthState = DepthStencilState.DepthRead;
                        graphicsDevice.DepthStencilState = shieldDepthState;

                        //draw the shield model (if there is one)
                        if (firstObject.shieldModel != null)
                            {
                            // Drawing from firstObject.shieldModel uses the shield mesh stored on
                            // the type's first match for every instance. Position, rotation and
                            // size still come from currentObject.
                            foreach (ModelMesh mesh in firstObject.shieldModel.Meshes)
                                {
                                // foreach casts each mesh effect to BasicEffect, so a mesh with
                                // any other effect type throws an InvalidCastException here.
                                foreach (BasicEffect effect in mesh.Effects)
                                    {
                                    // The 0.33 alpha is replaced by the 0.5 set further down
                                    // before the mesh is drawn, so shield-model shells always draw
                                    // at 0.5.
                                    effect.Alpha = 0.33f;

                                    effect.LightingEnabled = true;
                                    effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                    effect.DirectionalLight0.Direction = currentObject.direction;
                                    effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                    effect.SpecularPower = 128.0f;
                                    // This maps each owner colour byte from 0..255 into roughly
                                    // 0.5..0.78. For example, R = 0 gives 455/910 = 0.5 and R =
                                    // 255 gives 710/910 ≈ 0.78. The shell is tinted toward the
                                    // player colour but never goes dark, and the result is then
                                    // scaled by ambientLightStrength.
                                    effect.AmbientLightColor = new Vector3((game.level1.getPlayerData(currentObject.owner).color.R + 455) / 910f, (game.level1.getPlayerData(currentObject.owner).color.G + 455) / 910f, (game.level1.getPlayerData(currentObject.owner).color.B + 455) / 910f) * currentObject.ambientLightStrength;

                                    // When colour replacement is on, the same mapping is applied
                                    // to the components of the replacement colour from
                                    // GetReplacementColorV instead of the owner's colour.
                                    if (game.gameSettings.colorReplacement == "On")
                                        {
                                        Vector3 tempColor = GetReplacementColorV(game, game.level1.getPlayerData(currentObject.owner));
                                        effect.AmbientLightColor = new Vector3((tempColor.X + 455) / 910f, (tempColor.Y + 455) / 910f, (tempColor.Z + 455) / 910f) * currentObject.ambientLightStrength;
                                        }

                                    effect.TextureEnabled = false;

                                    Vector3 scaleAdjustment = new Vector3(1.25f, 1.25f, 1.25f);
                                    effect.Alpha = 0.5f;

                                    scaleAdjustment *= 1.05f;

                                    // The vector is set back to one on every axis, and the world
                                    // matrix below does not use scaleAdjustment at all. The shell
                                    // is scaled only by the object's own scale factors.
                                    scaleAdjustment = new Vector3(1, 1, 1);

                                    // Scale is applied after the bone transform and before
                                    // rotation and offset. The shell therefore grows about the
                                    // model's origin and then follows the object's orientation and
                                    // position.
                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                                    effect.View = View;
                                    effect.Projection = Projection;
                                    }

                                // The effects are updated even for objects that are not visible,
                                // but only visible objects are actually drawn.
                                if (currentObject.visible)
                                    mesh.Draw();
                                }
                            }
                        else
                            {
                            // The flags are copied once per object because the effect loop clears
                            // the fields on its first pass. The copies make every mesh and effect
                            // of this object still draw with the highlight.
                            bool sellHighlight = currentObject.sellHighlighted;
                            bool repairHighlight = currentObject.repairHighlighted;
                            // With no shield model, the shell is the object's own model drawn
                            // again without texture, using the translucent settings below.
                            foreach (ModelMesh mesh in currentModel.Meshes)
                                {
                                foreach (BasicEffect effect in mesh.Effects)
                                    {
                                    // The 0.33 is overwritten by 0.5 below, which is the alpha for
                                    // types that none of the following checks match.
                                    effect.Alpha = 0.33f;

                                    effect.LightingEnabled = true;
                                    effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                    effect.DirectionalLight0.Direction = currentObject.direction;
                                    effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                    effect.SpecularPower = 128.0f;
                                    // This mapping uses a wider range than the shield-model
                                    // branch: a colour byte maps into about 0.378..1.0. For
                                    // example, 0 gives 155/410 ≈ 0.378 and 255 gives 410/410 =
                                    // 1.0, so the player colour shows more strongly.
                                    effect.AmbientLightColor = new Vector3((game.level1.getPlayerData(currentObject.owner).color.R + 155) / 410f, (game.level1.getPlayerData(currentObject.owner).color.G + 155) / 410f, (game.level1.getPlayerData(currentObject.owner).color.B + 155) / 410f) * currentObject.ambientLightStrength;

                                    if (game.gameSettings.colorReplacement == "On")
                                        {
                                        Vector3 tempColor = GetReplacementColorV(game, game.level1.getPlayerData(currentObject.owner));
                                        effect.AmbientLightColor = new Vector3((tempColor.X + 155) / 410f, (tempColor.Y + 155) / 410f, (tempColor.Z + 155) / 410f) * currentObject.ambientLightStrength;
                                        }

                                    effect.TextureEnabled = false;

                                    Vector3 scaleAdjustment = new Vector3(1.25f, 1.25f, 1.25f);
                                    effect.Alpha = 0.5f;

                                    // The type checks run in order, and a later match overwrites
                                    // an earlier one. Because isBuilding is tested after the ship
                                    // types, its values win for any building. The shipyard, super
                                    // laser, missile and outpost checks come after isBuilding, so
                                    // they win over it. Types with no alpha line keep 0.5.
                                    if (currentObject.typeOfObject == "UHeavyFighter")
                                        {
                                        scaleAdjustment = new Vector3(1.35f, 1.35f, 1.35f);
                                        effect.Alpha = 1.0f;
                                        }

                                    if (currentObject.typeOfObject == "heavyFighter")
                                        {
                                        scaleAdjustment = new Vector3(1.1f, 1.25f, 1.25f);
                                        effect.Alpha = 1.0f;
                                        }

                                    if (currentObject.typeOfObject == "cruiser1")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.05f, 1.05f);

                                        effect.Alpha = 0.666f;
                                        }
                                    if (currentObject.typeOfObject == "uArtilleryCruiser")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.05f, 1.05f);

                                        effect.Alpha = 0.666f;
                                        }

                                    if (currentObject.typeOfObject == "uAssaultCruiser")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.05f, 1.05f);

                                        effect.Alpha = 0.666f;
                                        }

                                    if (currentObject.typeOfObject == "defensePlatform1")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.05f, 1.05f);

                                        effect.Alpha = 0.666f;
                                        }
                                    if (currentObject.typeOfObject == "uCruiser1")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.05f, 1.05f);

                                        effect.Alpha = 0.666f;
                                        }

                                    // The command ships, frigates, colony ships and similar types
                                    // set only a scale here, so they keep the default alpha of
                                    // 0.5.
                                    if (currentObject.typeOfObject == "CommandShip" || currentObject.typeOfObject == "CommandShip2" || currentObject.typeOfObject == "CommandShip3" || currentObject.typeOfObject == "CommandShip4")
                                        {
                                        scaleAdjustment = new Vector3(1.005f, 1.015f, 1.015f);
                                        }

                                    if (currentObject.typeOfObject == "frigate4" || currentObject.typeOfObject == "frigate2" || currentObject.typeOfObject == "colonyShip1" || currentObject.typeOfObject == "colonyShip2" || currentObject.typeOfObject == "colonyShip3" || currentObject.typeOfObject == "colonyShip4" || currentObject.typeOfObject == "UColonyShip1" || currentObject.typeOfObject == "UColonyShip2" || currentObject.typeOfObject == "UColonyShip3" || currentObject.typeOfObject == "UColonyShip4")
                                        {
                                        scaleAdjustment = new Vector3(1.1f, 1.25f, 1.25f);
                                        }

                                    if (currentObject.typeOfObject == "artilleryFrigate")
                                        {
                                        scaleAdjustment = new Vector3(1.1f, 1.15f, 1.15f);
                                        }

                                    if (currentObject.typeOfObject == "frigate1")
                                        {
                                        scaleAdjustment = new Vector3(1.1f, 1.15f, 1.15f);
                                        }
                                    if (currentObject.typeOfObject == "frigate1U")
                                        {
                                        scaleAdjustment = new Vector3(1.1f, 1.15f, 1.15f);
                                        }

                                    if (currentObject.typeOfObject == "tradeShip")
                                        {
                                        scaleAdjustment = new Vector3(1.15f, 1.25f, 1.25f);
                                        effect.Alpha = 0.75f;
                                        }

                                    if (currentObject.typeOfObject == "harvester")
                                        {
                                        scaleAdjustment = new Vector3(1.1f, 1.15f, 1.15f);
                                        effect.Alpha = 0.25f;
                                        }

                                    if (currentObject.typeOfObject == "mcs")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.025f, 1.025f);
                                        effect.Alpha = 0.666f;
                                        }

                                    if (currentObject.typeOfObject == "bombFrigate")
                                        {
                                        scaleAdjustment = new Vector3(1.1f, 1.1f, 1.1f);
                                        effect.Alpha = 0.666f;
                                        }

                                    // The isBuilding check is not tied to a type name, so it
                                    // applies to any building that reaches this loop.
                                    if (currentObject.isBuilding)
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.025f, 1.025f);
                                        effect.Alpha = 0.666f;
                                        }

                                    if (currentObject.typeOfObject == "cruiserShipyard" || currentObject.typeOfObject == "superLaser")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.005f, 1.025f);
                                        effect.Alpha = 0.666f;
                                        }

                                    if (currentObject.typeOfObject == "SCruiserShipyard")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.005f, 1.005f);
                                        effect.Alpha = 0.666f;
                                        }
                                    if (currentObject.typeOfObject == "SSuperMissile")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.005f, 1.005f);
                                        effect.Alpha = 0.666f;
                                        }

                                    if (currentObject.typeOfObject == "CommandOutpost")
                                        {
                                        scaleAdjustment = new Vector3(1.025f, 1.005f, 1.025f);
                                        effect.Alpha = 0.666f;
                                        }


                                    // scaleAdjustment is reset to one on every axis after the type
                                    // checks, so only their alpha values reach the draw. The scale
                                    // used below comes from the object and the selection
                                    // adjustment alone.
                                    scaleAdjustment = new Vector3(1, 1, 1);

                                    //make the shield less visible if close to camera
                                    float distance = Vector3.Distance(game.cameraPosition, currentObject.position);

                                    // Within 150000 units of the camera the alpha is faded by
                                    // (distance - 10000) / 150000, and that factor is applied
                                    // twice. For example, at 85000 units the factor is 0.5, so an
                                    // alpha of 0.5 becomes 0.25 and then 0.125. Below 10000 units
                                    // the factor is negative, and the clamp brings the alpha to
                                    // zero before the second multiply.
                                    if (distance < 150000)
                                        {
                                        effect.Alpha = effect.Alpha * ((distance - 10000) / 150000f);

                                        if (effect.Alpha < 0)
                                            effect.Alpha = 0;

                                        effect.Alpha = effect.Alpha * ((distance - 10000) / 150000f);
                                        }

                                    float selectionScaleAdjust = 1;
                                    // The sell highlight replaces the faded alpha with 0.5 and
                                    // enlarges the shell by 5%. It also sets the specular and
                                    // ambient colours to values far above the 0..1 range used
                                    // elsewhere, which drives the lit colour to full brightness.
                                    if (sellHighlight)
                                        {
                                        shieldDepthState = DepthStencilState.Default;
                                        selectionScaleAdjust = 1.05f;

                                        effect.DirectionalLight0.SpecularColor = new Vector3(255, 255, 200);
                                        effect.AmbientLightColor = new Vector3(255, 255, 200);
                                        effect.Alpha = 0.5f;
                                        // Clearing the field makes the sell highlight last for
                                        // this draw only, unless it is set again before the next
                                        // one.
                                        currentObject.sellHighlighted = false;
                                        }
                                    // If an object has both flags, this check runs second, so its
                                    // 1.01 scale, colours and 0.75 alpha replace the sell values.
                                    if (repairHighlight)
                                        {
                                        shieldDepthState = DepthStencilState.Default;
                                        selectionScaleAdjust = 1.01f;

                                        effect.DirectionalLight0.SpecularColor = new Vector3(155, 155, 125);
                                        effect.AmbientLightColor = new Vector3(155, 155, 125);
                                        effect.Alpha = 0.75f;
                                        currentObject.repairHighlighted = false;
                                        }

                                    // The per-object scale is the product of displayScale, size,
                                    // buildingScale, scaleAdjustment, warpScale and the selection
                                    // factor. For example, a sell highlight multiplies the shell's
                                    // size by 1.05.
                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * scaleAdjustment * currentObject.warpScale * selectionScaleAdjust) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                                    effect.View = View;
                                    effect.Projection = Projection;
                                    }

                                // As in the shield-model branch, only visible objects are drawn,
                                // but the flags above have already been cleared for hidden ones.
                                if (currentObject.visible)
                                    mesh.Draw();
                                }
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Draws a coloured overlay on each matching unit whose isHighlighted flag is set, using
        /// the object's own model and its highlightColor and highlightAlpha. It clears
        /// isHighlighted on every matching object it visits, so the overlay shows once per set.
        /// </summary>
        public virtual void DrawEveryInstanceOfHighlights(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
            {
            //find the first instance of this object in its list and get a few important variables from the per-object version of this function
            bool objectFound = false;

            // This lookup is the same as the shield pass: it takes the first id that resolves to
            // an active object of this type and owner, ignoring isHighlighted. The model and bone
            // transforms come from that object even if it is not highlighted.
            for (int i = 0; i < idList.Count; i++)
                {
                int currentActiveObjectIndex = game.FindObjectWithIndex(idList[i]);

                if (currentActiveObjectIndex != -1 && game.ActiveObjects[currentActiveObjectIndex].typeOfObject == objectInfo.type && game.ActiveObjects[currentActiveObjectIndex].owner == objectInfo.owner)
                    {
                    firstObject = game.ActiveObjects[currentActiveObjectIndex];//in case of any instance-based issues, find the first of each object-type before running the foreach loop for that mesh
                    objectFound = true;//no point in drawing highlights using a null model reference (and no point in using the instancing method if there are no objects that use it), so break if there are none found
                    i = idList.Count;//stop looping
                    }
                }

            // The method returns before any state changes when no object of this type and owner is
            // active, because firstObject would not supply a usable model.
            if (objectFound == false)
                return;

            BlendState shieldBlendState = new BlendState();
            DepthStencilState shieldDepthState = new DepthStencilState();

            currentModel = firstObject.objectModel;
            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            Matrix[] transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);

            //draw highlights for everything of this type
            for (int j = 0; j < idList.Count; j++)
                {
                int currentActiveObjectIndex = game.FindObjectWithIndex(idList[j]);
                // Unlike the shield pass, the loop also requires isHighlighted, so objects without
                // the flag are neither drawn nor have the flag cleared here.
                if (currentActiveObjectIndex != -1 && game.ActiveObjects[currentActiveObjectIndex].typeOfObject == objectInfo.type && game.ActiveObjects[currentActiveObjectIndex].owner == objectInfo.owner && game.ActiveObjects[currentActiveObjectIndex].isHighlighted)
                    {
                    currentObject = game.ActiveObjects[currentActiveObjectIndex];
                    // A highlighted object that is not a single shielded unit draws nothing, but
                    // its flag is still cleared at the end of this block.
                    if (currentObject.isUnit && currentObject.isGroup == false && currentObject.hasShields == true)
                        {
                        //set these values before any highlights can add to the color of the ship
                        if (currentObject.isHighlighted)
                            {
                            // The colour result is the source times the colour already on screen,
                            // plus the screen colour times the source alpha. The overlay tints
                            // what lies under it rather than painting over it.
                            shieldBlendState = new BlendState();
                            shieldBlendState.ColorSourceBlend = Blend.DestinationColor;
                            shieldBlendState.ColorDestinationBlend = Blend.SourceAlpha;
                            shieldBlendState.AlphaSourceBlend = Blend.One;
                            shieldBlendState.AlphaDestinationBlend = Blend.One;
                            shieldBlendState.AlphaBlendFunction = BlendFunction.Add;
                            shieldBlendState.ColorBlendFunction = BlendFunction.Add;

                            graphicsDevice.BlendState = shieldBlendState;

                            shieldDepthState = new DepthStencilState();
                            // DepthStencilState.None turns off depth testing and writing, so the
                            // overlay is drawn on top of everything, even geometry in front of the
                            // ship.
                            shieldDepthState = DepthStencilState.None;

                            graphicsDevice.DepthStencilState = shieldDepthState;
                            }

                        //draw highlight effects
                        bool sellHighlight = currentObject.sellHighlighted;
                        // The flags are copied before the loops for the same reason as in the
                        // shield pass: the fields are cleared during the first effect pass.
                        bool repairHighlight = currentObject.repairHighlighted;
                        // The overlay is currentModel, the first match's own model, redrawn for
                        // each highlighted instance with that instance's transforms.
                        foreach (ModelMesh mesh in currentModel.Meshes)
                            {
                            foreach (BasicEffect effect in mesh.Effects)
                                {
                                effect.Alpha = 0.33f;

                                effect.LightingEnabled = true;
                                effect.DirectionalLight0.DiffuseColor = currentObject.currentSystem.systemLight;
                                effect.DirectionalLight0.Direction = currentObject.direction;
                                effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                effect.SpecularPower = 128.0f;
                                // The overlay starts with the same tint and 0.5 alpha as the
                                // shield fallback, with each colour byte mapped into about
                                // 0.378..1.0. The isHighlighted block below then replaces the
                                // ambient colour and alpha.
                                effect.AmbientLightColor = new Vector3((game.level1.getPlayerData(currentObject.owner).color.R + 155) / 410f, (game.level1.getPlayerData(currentObject.owner).color.G + 155) / 410f, (game.level1.getPlayerData(currentObject.owner).color.B + 155) / 410f) * currentObject.ambientLightStrength;

                                if (game.gameSettings.colorReplacement == "On")
                                    {
                                    Vector3 tempColor = GetReplacementColorV(game, game.level1.getPlayerData(currentObject.owner));
                                    effect.AmbientLightColor = new Vector3((tempColor.X + 155) / 410f, (tempColor.Y + 155) / 410f, (tempColor.Z + 155) / 410f) * currentObject.ambientLightStrength;
                                    }

                                effect.TextureEnabled = false;

                                Vector3 scaleAdjustment = new Vector3(1.25f, 1.25f, 1.25f);
                                effect.Alpha = 0.5f;

                                //make the shield less visible if close to camera
                                float distance = Vector3.Distance(game.cameraPosition, currentObject.position);

                                // This applies the same double distance fade as the shield pass.
                                // For example, at 40000 units the factor is 0.2, so an alpha of
                                // 0.5 becomes 0.1 and then 0.02.
                                if (distance < 150000)
                                    {
                                    effect.Alpha = effect.Alpha * ((distance - 10000) / 150000.0f);

                                    if (effect.Alpha < 0)
                                        effect.Alpha = 0;

                                    effect.Alpha = effect.Alpha * ((distance - 10000) / 150000.0f);
                                    }

                                float selectionScaleAdjust = 1;
                                // The sell and repair values, including the 1.05 or 1.01 scale,
                                // still apply here. Because the highlight block runs after them,
                                // it replaces their ambient colour and alpha, while their specular
                                // colour and scale remain.
                                if (sellHighlight)
                                    {
                                    shieldDepthState = DepthStencilState.Default;
                                    selectionScaleAdjust = 1.05f;

                                    effect.DirectionalLight0.SpecularColor = new Vector3(255, 255, 200);
                                    effect.AmbientLightColor = new Vector3(255, 255, 200);
                                    effect.Alpha = 0.5f;
                                    currentObject.sellHighlighted = false;
                                    }
                                if (repairHighlight)
                                    {
                                    shieldDepthState = DepthStencilState.Default;
                                    selectionScaleAdjust = 1.01f;

                                    effect.DirectionalLight0.SpecularColor = new Vector3(155, 155, 125);
                                    effect.AmbientLightColor = new Vector3(155, 155, 125);
                                    effect.Alpha = 0.75f;
                                    currentObject.repairHighlighted = false;
                                    }

                                // Every object in this loop passed the isHighlighted test, so this
                                // block always runs. The final ambient colour and alpha are always
                                // highlightColor and highlightAlpha, and the distance fade has no
                                // effect on the result.
                                if (currentObject.isHighlighted)
                                    {
                                    scaleAdjustment = new Vector3(1, 1, 1);

                                    effect.AmbientLightColor = currentObject.highlightColor;
                                    effect.Alpha = currentObject.highlightAlpha;
                                    }

                                // scaleAdjustment is one on every axis here, so the overlay
                                // matches the model's size except for the sell or repair
                                // enlargement.
                                effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * scaleAdjustment * currentObject.warpScale * selectionScaleAdjust) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                                effect.View = View;
                                effect.Projection = Projection;
                                }

                            // Only visible objects are drawn, although their effects and flags are
                            // updated either way.
                            if (currentObject.visible)
                                mesh.Draw();
                            }
                        }

                    // This clears the highlight for every matching, highlighted object reached,
                    // including ones that drew nothing. The flag must be set again for the overlay
                    // to appear on the next call.
                    currentObject.isHighlighted = false;
                    }
                }
            }
        }
    }
