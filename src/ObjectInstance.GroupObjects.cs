/*
 * Draws each active object named in an id list whose type matches the given object data, and
 * overlays extra shapes on some types. The first match picks the model and supplies the system
 * lights; every match is then drawn with its owner's player color, faded by camera distance unless
 * its type is forced opaque. Fleets get a command ship marker, an immunity shell and a ring of
 * health segments. Celestial bases get a model for their level, active battle markers get stacked
 * cylinders, and selected or distant selectable objects get cylinders reaching up and down toward
 * the layer bounds. State passes through the instance fields firstObject, currentModel,
 * diffuseLight, ambientLight and currentObject, which each call overwrites.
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
    public partial class ObjectInstance
    {
        /// <summary>
        /// The caller passes the view and projection matrices, which are copied onto every effect.
        /// The gameTime argument is not read here. Ids that FindObjectWithIndex cannot resolve (it
        /// returns -1) are skipped in both passes, so stale ids in the list are harmless.
        /// </summary>
        public virtual void DrawEveryInstanceOfGroupObject(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // First pass: find one object of the requested type so the shared model, lights and
            // bone transforms can be set up once for the whole batch. Setting ah to idList.Count
            // ends the loop at the first match.
            bool foundOneOfType = false;
            for (int ah = 0; ah < idList.Count; ah++)
            {
                int listNum = game.FindObjectWithIndex(idList[ah]);
                if (listNum != -1 && game.ActiveObjects[listNum].typeOfObject == objectInfo.type)
                {
                    firstObject = game.ActiveObjects[listNum];
                    foundOneOfType = true;
                    ah = idList.Count;
                }
            }

            // When no id resolves to an object of this type, the method returns before touching
            // currentModel or the light fields, so they keep whatever an earlier call left there.
            if (!foundOneOfType)
            {
                return;
            }
            
            // The model and both lights come only from the first match. Later instances of the
            // same type are assumed to share the model and to sit in the same system's lighting.
            currentModel = firstObject.objectModel;
            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            // Bone transforms are copied once, and every mesh below is indexed into this array by
            // its ParentBone.Index. Each world matrix is this bone transform, then scale, then
            // rotation, then translation.
            Matrix[] transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);

            // Second pass: repeat the same lookup and type test, then draw every match rather than
            // stopping at the first.
            for (int ah = 0; ah < idList.Count; ah++)
            {
                int listNum = game.FindObjectWithIndex(idList[ah]);
                if (listNum != -1 && game.ActiveObjects[listNum].typeOfObject == objectInfo.type)
                {
                    currentObject = game.ActiveObjects[listNum];
                    BlendState bs = new BlendState();
                    bs.ColorSourceBlend = Blend.SourceAlpha;
                    bs.ColorDestinationBlend = Blend.One;
                    bs.AlphaSourceBlend = Blend.SourceAlpha;
                    bs.AlphaDestinationBlend = Blend.One;
                    bs.ColorBlendFunction = BlendFunction.Add;
                    graphicsDevice.BlendState = bs;
                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                    DepthStencilState ds = new DepthStencilState();
                    // DepthRead tests against the depth buffer but does not write to it.
                    // Translucent instances are therefore hidden by solid geometry but do not hide
                    // each other.
                    ds = DepthStencilState.DepthRead;
                    graphicsDevice.DepthStencilState = ds;

                    foreach (ModelMesh mesh in currentModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            // The owner's color from level1 becomes the diffuse color in byte
                            // units, 0 to 255 per channel, for example (255, 0, 0) for a red
                            // player.
                            PlayerData pd = new PlayerData();
                            pd = game.level1.getPlayerData(currentObject.owner);
                            effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                            
                            // When the colorReplacement setting is exactly the string "On",
                            // GetReplacementColorV replaces the player color. Any other value
                            // keeps the raw player color.
                            if (game.gameSettings.colorReplacement == "On")
                            {
                                effect.DiffuseColor = GetReplacementColorV(game, pd);
                            }

                            // The view slider is capped at 250000, so the fade denominator ranges
                            // from 1500000 up to 1625000.
                            float viewSlider = game.gameSettings.unitsViewSlider;
                            if (viewSlider > 250000) { viewSlider = 250000; }
                            // The fade uses visiblePosition. Example: a slider of 100000 gives
                            // 50000 + 1500000 = 1550000, and a distance of 775000 gives 0.05 + 0.5
                            // = 0.55. Nearby objects fade toward 0.05, and the result is clamped
                            // to 1 on the next line.
                            effect.Alpha = 0.05f + (Vector3.Distance(currentObject.visiblePosition, game.cameraPosition) / ((viewSlider / 2) + 1500000));

                            if (effect.Alpha > 1) { effect.Alpha = 1; }

                            // These types skip the distance fade and are always drawn fully
                            // opaque.
                            if (currentObject.typeOfObject == "fleet" || currentObject.typeOfObject == "tradeFleet" || currentObject.typeOfObject == "battleMarker" || currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBResearch" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade" || currentObject.typeOfObject == "CBBlank" || currentObject.typeOfObject == "outpost")
                            {
                                effect.Alpha = 1;
                            }
                            // Dividing by 128 turns byte-range color into effect-range color and
                            // also folds in the alpha. A channel of 255 at alpha 1 becomes about
                            // 1.99, and at alpha 0.55 about 1.10.
                            effect.DiffuseColor *= effect.Alpha / 128;

                            // Groups are placed at visiblePosition and other objects at position.
                            // Both are scaled by displayScale × size × 0.75 and rotated by
                            // currentRotMatrix.
                            if (currentObject.isGroup)
                            {
                                effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 0.75f) *
                                    currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.visiblePosition.X, currentObject.visiblePosition.Y, currentObject.visiblePosition.Z));
                            }
                            else
                            {
                                effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 0.75f) *
                                    currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                            }
                            effect.View = View; effect.Projection = Projection;
                        }
                        mesh.Draw();
                    }
                    
                    // Only fleets and trade fleets get the command ship marker, immunity shell and
                    // health ring drawn below.
                    if (currentObject.typeOfObject == "fleet" || currentObject.typeOfObject == "tradeFleet")
                    {
                        // The fleet counts as carrying a command ship if any resolvable contained
                        // id has type "mcs" or "CommandShip". Setting ah2 to the count stops the
                        // search at the first hit.
                        bool hasMCS = false;
                        for (int ah2 = 0; ah2 < currentObject.containedObjectIDs.Count; ah2++)
                        {
                            int listNum2 = game.FindObjectWithIndex(currentObject.containedObjectIDs[ah2]);
                            if (listNum2 != -1)
                            {
                                if (game.ActiveObjects[listNum2].typeOfObject == "mcs" || game.ActiveObjects[listNum2].typeOfObject == "CommandShip")
                                {
                                    hasMCS = true;
                                    ah2 = currentObject.containedObjectIDs.Count;
                                }
                            }
                        }

                        if (hasMCS)
                        {
                            foreach (ModelMesh mesh in fleetMCSModel.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData pd = new PlayerData();
                                    pd = game.level1.getPlayerData(currentObject.owner);
                                    effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, pd);
                                    }

                                    float viewSlider = game.gameSettings.unitsViewSlider;
                                    if (viewSlider > 250000) { viewSlider = 250000; }
                                    // Within this fleet branch the type is always fleet or
                                    // tradeFleet, so the opaque check below always sets alpha to 1
                                    // and the distance value is replaced.
                                    effect.Alpha = 0.05f + (Vector3.Distance(currentObject.position, game.cameraPosition) / ((viewSlider / 2) + 1500000));

                                    if (effect.Alpha > 1) { effect.Alpha = 1; }

                                    if (currentObject.typeOfObject == "fleet" || currentObject.typeOfObject == "tradeFleet" || currentObject.typeOfObject == "battleMarker" || currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBResearch" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade" || currentObject.typeOfObject == "outpost")
                                    {
                                        effect.Alpha = 1;
                                    }
                                    effect.DiffuseColor *= effect.Alpha / 128;

                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 0.75f) *
                                        currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                    effect.View = View; effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }

                        bool isFortified = false;
                        // Any positive fleetImmuneTimer counts as fortified, and the immunity
                        // shell model is drawn.
                        if (currentObject.fleetImmuneTimer > 0) { isFortified = true; }

                        if (isFortified)
                        {
                            foreach (ModelMesh mesh in fleetImmunityModel.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData pd = new PlayerData();
                                    pd = game.level1.getPlayerData(currentObject.owner);
                                    effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, pd);
                                    }
                                    // Mixes three parts player color with one part white: (3c +
                                    // 255) / 4. Red (255, 0, 0) becomes (255, 63.75, 63.75), a
                                    // paler tint that sets the shell apart from the hull.
                                    effect.DiffuseColor *= 3.0f;
                                    effect.DiffuseColor += new Vector3(255, 255, 255);
                                    effect.DiffuseColor /= 4.0f;

                                    float viewSlider = game.gameSettings.unitsViewSlider;
                                    if (viewSlider > 250000) { viewSlider = 250000; }
                                    effect.Alpha = 0.05f + (Vector3.Distance(currentObject.position, game.cameraPosition) / ((viewSlider / 2) + 1500000));

                                    if (effect.Alpha > 1) { effect.Alpha = 1; }

                                    if (currentObject.typeOfObject == "fleet" || currentObject.typeOfObject == "tradeFleet" || currentObject.typeOfObject == "battleMarker" || currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBResearch" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade" || currentObject.typeOfObject == "outpost")
                                    {
                                        effect.Alpha = 1;
                                    }
                                    effect.DiffuseColor *= effect.Alpha / 128;

                                    // A scale factor of 1.66 instead of 0.75 makes the shell about
                                    // 2.2 times the size of the fleet model, so it surrounds the
                                    // fleet.
                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 1.66f) *
                                        currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                    effect.View = View; effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }

                        // With maxHealth 0 or below, the division is skipped and exactly one
                        // segment is drawn.
                        int numSegments = 1;
                        // This is π/18 radians, which is 10 degrees, so 36 segments make a full
                        // circle.
                        float rotSpacing = 0.174532925f;
                        if (currentObject.maxHealth > 0)
                        {
                            // Health sets how many of the 36 segments are shown. Example: 50 of
                            // 100 health gives 18 segments.
                            numSegments = (int)((currentObject.currentHealth / currentObject.maxHealth) * 36);
                        }
                        for (int ah2 = 0; ah2 < numSegments; ah2++)
                        {
                            foreach (ModelMesh mesh in fleetSegmentModel.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData pd = new PlayerData();
                                    pd = game.level1.getPlayerData(currentObject.owner);
                                    effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, pd);
                                    }

                                    float viewSlider = game.gameSettings.unitsViewSlider;
                                    if (viewSlider > 250000) { viewSlider = 250000; }
                                    effect.Alpha = 0.05f + (Vector3.Distance(currentObject.position, game.cameraPosition) / ((viewSlider / 2) + 1500000));

                                    if (effect.Alpha > 1) { effect.Alpha = 1; }

                                    if (currentObject.typeOfObject == "fleet" || currentObject.typeOfObject == "tradeFleet" || currentObject.typeOfObject == "battleMarker" || currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBResearch" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade" || currentObject.typeOfObject == "outpost")
                                    {
                                        effect.Alpha = 1;
                                    }
                                    effect.DiffuseColor *= effect.Alpha / 128;

                                    // Each segment's yaw is offset from the fleet heading by 10° ×
                                    // index, minus half the span. The arc is therefore centered on
                                    // the heading: 18 segments run from −90° to +80° around
                                    // directionRadians.Y.
                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 0.75f) *
                                        Matrix.CreateFromYawPitchRoll(currentObject.directionRadians.Y + (rotSpacing * ah2) - (rotSpacing * numSegments * 0.5f), currentObject.directionRadians.X, currentObject.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                    effect.View = View; effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }
                    }

                    // Only these four celestial base types get a level overlay. "CBBlank" and
                    // "outpost" do not.
                    if (currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBResearch" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade")
                    {
                        // Levels 1, 2 and 3 each have their own model. Any other
                        // celestialBaseLevel draws no level overlay.
                        if (currentObject.celestialBaseLevel == 1)
                        {
                            foreach (ModelMesh mesh in baseLevel1Model.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData pd = new PlayerData();
                                    pd = game.level1.getPlayerData(currentObject.owner);
                                    effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, pd);
                                    }

                                    float viewSlider = game.gameSettings.unitsViewSlider;
                                    if (viewSlider > 250000) { viewSlider = 250000; }
                                    effect.Alpha = 0.05f + (Vector3.Distance(currentObject.position, game.cameraPosition) / ((viewSlider / 2) + 1500000));

                                    if (effect.Alpha > 1) { effect.Alpha = 1; }

                                    // This branch is entered only for the four CB types, all of
                                    // which are in this list, so alpha always ends at 1.
                                    if (currentObject.typeOfObject == "fleet" || currentObject.typeOfObject == "tradeFleet" || currentObject.typeOfObject == "battleMarker" || currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBResearch" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade")
                                    {
                                        effect.Alpha = 1;
                                    }
                                    effect.DiffuseColor *= effect.Alpha / 128;

                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 0.75f) *
                                        currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                    effect.View = View; effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }
                        if (currentObject.celestialBaseLevel == 2)
                        {
                            foreach (ModelMesh mesh in baseLevel2Model.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData pd = new PlayerData();
                                    pd = game.level1.getPlayerData(currentObject.owner);
                                    effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, pd);
                                    }

                                    float viewSlider = game.gameSettings.unitsViewSlider;
                                    if (viewSlider > 250000) { viewSlider = 250000; }
                                    effect.Alpha = 0.05f + (Vector3.Distance(currentObject.position, game.cameraPosition) / ((viewSlider / 2) + 1500000));

                                    if (effect.Alpha > 1) { effect.Alpha = 1; }

                                    if (currentObject.typeOfObject == "fleet" || currentObject.typeOfObject == "tradeFleet" || currentObject.typeOfObject == "battleMarker" || currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBResearch" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade")
                                    {
                                        effect.Alpha = 1;
                                    }
                                    effect.DiffuseColor *= effect.Alpha / 128;

                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 0.75f) *
                                        currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                    effect.View = View; effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }
                        if (currentObject.celestialBaseLevel == 3)
                        {
                            foreach (ModelMesh mesh in baseLevel3Model.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData pd = new PlayerData();
                                    pd = game.level1.getPlayerData(currentObject.owner);
                                    effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, pd);
                                    }

                                    float viewSlider = game.gameSettings.unitsViewSlider;
                                    if (viewSlider > 250000) { viewSlider = 250000; }
                                    effect.Alpha = 0.05f + (Vector3.Distance(currentObject.position, game.cameraPosition) / ((viewSlider / 2) + 1500000));

                                    if (effect.Alpha > 1) { effect.Alpha = 1; }

                                    if (currentObject.typeOfObject == "fleet" || currentObject.typeOfObject == "tradeFleet" || currentObject.typeOfObject == "battleMarker" || currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBResearch" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade")
                                    {
                                        effect.Alpha = 1;
                                    }
                                    effect.DiffuseColor *= effect.Alpha / 128;

                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 0.75f) *
                                        currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                    effect.View = View; effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }
                    }

                    if (currentObject.typeOfObject == "battleMarker")
                    {
                        // Additive blending adds source color × alpha onto what is already drawn,
                        // so the marker brightens the scene instead of covering it.
                        bs = new BlendState();
                        bs.ColorSourceBlend = Blend.SourceAlpha;
                        bs.ColorDestinationBlend = Blend.One;
                        bs.AlphaSourceBlend = Blend.SourceAlpha;
                        bs.AlphaDestinationBlend = Blend.One;
                        bs.ColorBlendFunction = BlendFunction.Add;
                        graphicsDevice.BlendState = bs;
                        ds = new DepthStencilState();
                        ds = DepthStencilState.None;

                        bool thisIsActive = false;
                        // The marker is active when some battle event in its system is marked as a
                        // battle marker, is not finished, and points to this object's id. The loop
                        // does not stop at a match; further matches leave the flag true.
                        for (int ah2 = 0; ah2 < currentObject.currentSystem.battleEvents.Count; ah2++)
                        {
                            if (currentObject.currentSystem.battleEvents[ah2].isBattleMarker && !currentObject.currentSystem.battleEvents[ah2].battleFinished && currentObject.currentSystem.battleEvents[ah2].battleMarker.id == currentObject.id)
                            {
                                thisIsActive = true;
                            }
                        }

                        if (thisIsActive)
                        {
                            foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                            {
                                // Six nested cylinders are drawn per mesh, from ah2 = 5 down to 0.
                                // The width factor is 1 − ah2/6 and the height factor is 0.75 ×
                                // ah2 + 1, so ah2 = 5 is narrow and 4.75 tall, and ah2 = 0 is full
                                // width and height 1.
                                for (int ah2 = 5; ah2 >= 0; ah2--)
                                {
                                    foreach (BasicEffect effect in mesh.Effects)
                                    {
                                        PlayerData pd = new PlayerData();
                                        pd = game.level1.getPlayerData(currentObject.owner);
                                        effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                        if (game.gameSettings.colorReplacement == "On")
                                        {
                                            effect.DiffuseColor = GetReplacementColorV(game, pd);
                                        }

                                        // A fixed alpha of 0.5 scales the color by 0.5/128, so a
                                        // channel of 255 becomes about 1.0. No distance fade is
                                        // applied.
                                        effect.Alpha = 0.5f;

                                        effect.DiffuseColor *= effect.Alpha / 128;

                                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * currentObject.size * 0.375f *  new Vector3(1 - (0.16666667f * ah2),(float)(ah2 * 0.75) + 1,1 - (0.16666667f * ah2))) *
                                            currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                        effect.View = View; effect.Projection = Projection;
                                    }
                                    mesh.Draw();
                                }
                            }
                        }
                    }

                    float viewDist = 0;
                    if (game != null)
                    {
                        // The distance is measured from position, not visiblePosition. It drives
                        // both the cylinder trigger below and the cylinder alpha.
                        viewDist = Vector3.Distance(currentObject.position, game.cameraPosition);
                    }

                    // Selection cylinders are drawn only while displayObjectCylinders is on.
                    if (game.displayObjectCylinders)
                    {
                        // A cylinder pair is drawn for selectable objects that are selected.
                        // Unselected selectable objects that are not in a group get one only when
                        // they are more than 500000 from the camera.
                        if ((currentObject.isSelected && currentObject.isSelectable) || ((viewDist > 500000) && currentObject.isSelectable && !currentObject.isInGroup))
                        {
                            bs = new BlendState();
                            bs.ColorSourceBlend = Blend.SourceAlpha;
                            bs.ColorDestinationBlend = Blend.One;
                            bs.AlphaSourceBlend = Blend.SourceAlpha;
                            bs.AlphaDestinationBlend = Blend.One;
                            bs.ColorBlendFunction = BlendFunction.Add;
                            graphicsDevice.BlendState = bs;
                            ds = new DepthStencilState();
                            ds = DepthStencilState.None;
                            graphicsDevice.DepthStencilState = ds;

                            foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData pd = new PlayerData();
                                    pd = game.level1.getPlayerData(currentObject.owner);
                                    effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, pd);
                                    }

                                    effect.Alpha = 1;
                                    if (!currentObject.isSelected)
                                    {
                                        // For unselected objects, alpha is (viewDist − 250000) /
                                        // 1000000 × 0.25. At 500000 that is 0.0625, and it reaches
                                        // the 0.35 cap at 1650000. Selected objects start at 1 and
                                        // are capped to 0.35.
                                        effect.Alpha = (viewDist - 250000) / 1000000;
                                        effect.Alpha *= 0.25f;
                                    }
                                    if (effect.Alpha > .35) { effect.Alpha = 0.35f; }
                                    effect.DiffuseColor *= effect.Alpha / 128;

                                    // The width is 10 × size × selectionSize on X and Z before the
                                    // height factor is applied, and displayScale multiplies the
                                    // whole vector.
                                    float scaleMod = 10 * currentObject.size * currentObject.selectionSize;
                                    Vector3 cylSize = new Vector3(scaleMod, scaleMod, scaleMod);
                                    // The upward height factor is 5 × (layerSpacing − y) /
                                    // layerSpacing. It is 5 at y = 0 and 0 at y = layerSpacing, so
                                    // the cylinder shrinks as the object nears the top layer.
                                    cylSize.Y *= 5 * ((float)(currentObject.currentSystem.layerSpacing - currentObject.position.Y) / currentObject.currentSystem.layerSpacing);

                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * cylSize) *
                                        Matrix.CreateRotationY(currentObject.directionRadians.Y) * Matrix.CreateTranslation(currentObject.position);
                                    effect.View = View; effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }

                            foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData pd = new PlayerData();
                                    pd = game.level1.getPlayerData(currentObject.owner);
                                    effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, pd);
                                    }

                                    effect.Alpha = 1;
                                    if (!currentObject.isSelected)
                                    {
                                        effect.Alpha = (viewDist - 250000) / 1000000;
                                        effect.Alpha *= 0.25f;
                                    }
                                    if (effect.Alpha > .35) { effect.Alpha = 0.35f; }
                                    effect.DiffuseColor *= effect.Alpha / 128;

                                    float scaleMod = 10 * currentObject.size * currentObject.selectionSize;
                                    Vector3 cylSize = new Vector3(scaleMod, scaleMod, scaleMod);
                                    // The downward height factor is 5 × (y + layerSpacing) /
                                    // layerSpacing. It is 5 at y = 0 and 0 at y = −layerSpacing,
                                    // mirroring the upward cylinder toward the bottom layer.
                                    cylSize.Y *= 5 * ((float)(currentObject.position.Y - -currentObject.currentSystem.layerSpacing) / currentObject.currentSystem.layerSpacing);

                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * cylSize) *
                                        Matrix.CreateRotationY(currentObject.directionRadians.Y) * Matrix.CreateTranslation(currentObject.position);
                                    effect.View = View; effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has an empty body, so calling it on this class draws nothing. Being virtual, a derived
        /// class can supply its own instanced drawing for the same arguments.
        /// </summary>
        public virtual void DrawEveryInstanceOfGroupObjectInstanced(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
