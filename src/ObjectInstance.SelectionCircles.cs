/*
 * Draws the selection overlays for every object in idList that matches one type and owner:
 * selection circles, range circles, selection cylinders, selected cruiser weapons and upgrade
 * nodes. Each entry of idList is resolved through game.FindObjectWithIndex into a position in
 * game.ActiveObjects, and entries that resolve to -1 are skipped in every pass. A first pass picks
 * a selectable representative, firstObject, whose model must be non-null and whose system supplies
 * the lighting. A second pass counts the fully built instances and resizes the shared instance
 * arrays. A third pass draws the circles and cylinders, switching blend and depth state per
 * object, and a fourth draws upgrade nodes after the device is reset to Default depth and
 * AlphaBlend. The method also writes the instance fields firstObject, currentObject, currentModel,
 * instanceCounter, diffuseLight and ambientLight, so callers see their last values once it
 * returns.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    // This will contain the instance level data for objects
    public partial class ObjectInstance
    {
        /// <summary>
        /// objectInfo supplies the type and owner to match; idList holds lookup indices, not
        /// positions in ActiveObjects; View and Projection are passed unchanged to every effect,
        /// weapon and node drawn here.
        /// </summary>
        public virtual void DrawEveryInstanceOfSelectionCircles(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Stays false unless some listed object matches type and owner and is also selectable;
            // a group made up only of unselectable objects draws nothing at all.
            bool typeFound = false;

            // Get the type of this object
            for (int i = 0; i < idList.Count; i++)
            {
                // FindObjectWithIndex returns a position in game.ActiveObjects, or -1 when the
                // index is not found, so every pass below checks for -1 before touching the array.
                int objectID = game.FindObjectWithIndex(idList[i]);
                if (objectID != -1)
                {
                    if (game.ActiveObjects[objectID].typeOfObject == objectInfo.type && game.ActiveObjects[objectID].owner == objectInfo.owner && game.ActiveObjects[objectID].isSelectable)
                    {
                        firstObject = game.ActiveObjects[objectID];
                        typeFound = true;
                        // Setting i to the list count ends the loop after the first match, so
                        // firstObject is the earliest selectable match in idList order.
                        i = idList.Count;
                    }
                }
            }


            // There are no visible objects belonging to this player in the list, stop
            if (typeFound == false)
            {
                return;
            }

            // The representative's own model is required even though the overlays below use
            // game.selectionModel, game.rangeCircle and the cylinder models; a representative
            // without a model skips every pass.
            if (firstObject.objectModel == null)
            {
                return;
            }


            // Reused as a counter in each pass, so its value after this loop is the number of
            // completed instances.
            instanceCounter = 0;

            // Count up all Instances of this object
            for (int i = 0; i < idList.Count; i++)
            {
                int objectID = game.FindObjectWithIndex(idList[i]);
                if (objectID != -1)
                {
                    // Only objects at 100 percent built or more are counted; selectability and
                    // visibility play no part here. Example: three matches at 100, 100 and 40
                    // percent give a count of 2.
                    if (game.ActiveObjects[objectID].typeOfObject == objectInfo.type && game.ActiveObjects[objectID].owner == objectInfo.owner && game.ActiveObjects[objectID].percentBuilt >= 100.0f)
                    {
                        instanceCounter += 1;
                    }
                }
            }

            // Array.Resize creates the array when it is null and trims or grows it otherwise, so
            // both arrays hold exactly one slot per completed instance, and zero slots when none
            // are complete.
            System.Array.Resize(ref instanceTransforms, instanceCounter);
            System.Array.Resize(ref colorArray, instanceCounter);


            // set up the blend state
            BlendState blend = new BlendState();

            // set up stencil
            DepthStencilState ds = new DepthStencilState();

            // Draw selection, range and Alpha Controll Circles
            currentModel = game.selectionModel;
            // Lighting comes from the representative's current system, so all objects drawn in
            // this call share that system's light values.
            diffuseLight = firstObject.currentSystem.systemLight;
            ambientLight = firstObject.currentSystem.systemLightA;

            // Absolute bone transforms are taken from the selection model only, and the same array
            // is indexed by mesh.ParentBone.Index for the range circle and cylinder meshes as
            // well.
            Matrix[] transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);

            ds = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = ds;
            graphicsDevice.BlendState = BlendState.AlphaBlend;

            graphicsDevice.BlendState = BlendState.AlphaBlend;

            ds = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = ds;

            instanceCounter = 0;
            for (int i = 0; i < idList.Count; i++)
            {
                int objectID = game.FindObjectWithIndex(idList[i]);
                if (objectID != -1)
                {
                    // This pass filters only by type and owner; build progress, visibility and
                    // selectability are checked separately for each overlay below.
                    if (game.ActiveObjects[objectID].typeOfObject == objectInfo.type && game.ActiveObjects[objectID].owner == objectInfo.owner)
                    {
                        currentObject = game.ActiveObjects[objectID];
                        ds = DepthStencilState.Default;
                        graphicsDevice.DepthStencilState = ds;
                        graphicsDevice.BlendState = BlendState.AlphaBlend;

                        // Objects under construction get a draw alpha equal to their build
                        // fraction, for example 40 percent built gives 0.4.
                        if (currentObject.percentBuilt < 100.0f){
                            currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100;
                        }
                        if (currentObject.percentBuilt >= 100.0f){
                            if (currentObject.visible == true || currentObject.alwaysDraws == true)
                            {
                                // Weapons are drawn only for these three type names, and only when
                                // the object is fully built, selected, and either visible or
                                // flagged to always draw.
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1" || currentObject.typeOfObject == "uArtilleryCruiser")
                                {
                                    if (currentObject.isSelected == true)
                                    {
                                       
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            currentObject.Weapons[j].Draw(gameTime, graphicsDevice, View, Projection);
                                        }
                                    }
                                }
                            }
                        }
                        // Camera distance drives both the far-away rule for showing circles and
                        // the fade of unselected circles; it stays 0 when game is null.
                        float distance = 0.0f;
                        if (game != null)
                        {
                            distance = Vector3.Distance(currentObject.position, game.cameraPosition);
                        }
				    
                        // if this object is selected, or it is far away, draw the selection circle
                        if ((currentObject.isSelected == true && currentObject.isSelectable == true) || (distance > 500000 && currentObject.isSelectable == true && currentObject.isInGroup == false && currentObject.isGroup == false))
                        {		 
                            // Source color is scaled by source alpha and the destination weight is
                            // zero, so the overlay's own faded color is written in place of the
                            // pixel behind it.
                            BlendState alphaBlend = new BlendState();
                            alphaBlend.ColorSourceBlend = Blend.SourceAlpha;
                            alphaBlend.ColorDestinationBlend = Blend.Zero;
                            alphaBlend.AlphaSourceBlend = Blend.SourceAlpha;
                            alphaBlend.AlphaDestinationBlend = Blend.Zero;
                            alphaBlend.ColorBlendFunction = BlendFunction.Add;
                            graphicsDevice.BlendState = alphaBlend;
                            // With depth testing switched off the circle is drawn over any
                            // geometry in front of it, so a selection stays visible behind other
                            // models.
                            ds = DepthStencilState.None;
                            graphicsDevice.DepthStencilState = ds;

                            foreach (ModelMesh mesh in game.selectionModel.Meshes)
                            {
                                foreach (BasicEffect effect in mesh.Effects)
                                {
                                    PlayerData p = new PlayerData();
                                    p = game.level1.getPlayerData(currentObject.owner);
                                    // Color components are bytes, so these start in the range 0 to
                                    // 255 before the scaling at the end of this block.
                                    effect.DiffuseColor = new Vector3((float)p.color.R, (float)p.color.G, (float)p.color.B);
                                    if (game.gameSettings.colorReplacement == "On")
                                    {
                                        effect.DiffuseColor = GetReplacementColorV(game, p);
                                    }
                                    effect.Alpha = 1.0f;
                                    if (currentObject.isSelected == false)
                                    {
                                        // Unselected objects reach this block only when farther
                                        // than 500000, and they fade in with distance: at 500000
                                        // alpha is 0.25 times 0.5, or 0.125; at 2000000 it is
                                        // 0.875, which the cap lowers to 0.85. Selected objects
                                        // start at 1.0 and are capped to 0.85.
                                        effect.Alpha = (distance - 250000.0f) / 1000000.0f;
                                        effect.Alpha *= 0.5f;
                                    }
                                    if (effect.Alpha > 0.85f)
                                    {
                                        effect.Alpha = 0.85f;
                                    }
                                    // The byte-range color is brought down by alpha over 128, for
                                    // example a component of 255 at alpha 0.85 becomes about 1.69,
                                    // and at alpha 0.125 it becomes about 0.25.
                                    effect.DiffuseColor *= effect.Alpha / 128.0f;

                                    // When displayScale is positive, iScale is its inverse and the
                                    // two cancel, so the scale is 10 times size times
                                    // selectionSize; with size 2 and selectionSize 1.5 that is 30.
                                    // When displayScale is zero or negative, iScale stays 1 and
                                    // displayScale is applied as it stands.
                                    float ED = 10.0f;
                                    float iScale = 1.0f;
                                    if (currentObject.displayScale > 0)
                                    {
                                        iScale = 1.0f / currentObject.displayScale;
                                    }
                                    // The order is bone transform, then uniform scale, then the
                                    // object's full rotation, then translation to its position, so
                                    // the circle tilts with the object.
                                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * ED * currentObject.size * iScale * currentObject.selectionSize) * currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                    effect.View = View;
                                    effect.Projection = Projection;
                                }
                                mesh.Draw();
                            }
                        }


                        // Draw range circles if building or if range circles are switched on
                        if (currentObject.isSelected == true && currentObject.isSelectable == true && currentObject.hasRangeCircle == true)
                        {
                            if (currentObject.isBuilding == true || game.inputController.rangeCirclesActive == true)
                            {
                                BlendState alphaBlend = new BlendState();
                                alphaBlend.ColorSourceBlend = Blend.SourceAlpha;
                                alphaBlend.ColorDestinationBlend = Blend.Zero;
                                alphaBlend.AlphaSourceBlend = Blend.SourceAlpha;
                                alphaBlend.AlphaDestinationBlend = Blend.Zero;
                                alphaBlend.ColorBlendFunction = BlendFunction.Add;
                                graphicsDevice.BlendState = alphaBlend;
                                ds = DepthStencilState.None;
                                graphicsDevice.DepthStencilState = ds;

                                foreach (ModelMesh mesh in game.rangeCircle.Meshes)
                                {
                                    foreach (BasicEffect effect in mesh.Effects)
                                    {
                                        PlayerData p = new PlayerData();
                                        p = game.level1.getPlayerData(currentObject.owner);
                                        effect.DiffuseColor = new Vector3((float)p.color.R, (float)p.color.G, (float)p.color.B);
                                        if (game.gameSettings.colorReplacement == "On")
                                        {
                                            effect.DiffuseColor = GetReplacementColorV(game, p);
                                        }
                                        // Alpha starts at 1.0 and is capped at 0.65, so range
                                        // circles are drawn fainter than selection circles.
                                        effect.Alpha = 1.0f;
                                        if (currentObject.isSelected == false)
                                        {
                                            effect.Alpha = (distance - 250000.0f) / 1000000.0f;
                                            effect.Alpha *= 0.5f;
                                        }
                                        if (effect.Alpha > 0.65f)
                                        {
                                            effect.Alpha = 0.65f;
                                        }
                                        effect.DiffuseColor *= effect.Alpha / 128.0f;

                                        // Range circle size follows maxRange at a factor of 0.001,
                                        // so a maxRange of 20000 gives a scale of 20;
                                        // displayScale, size and selectionSize are not applied
                                        // here.
                                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.maxRange * 0.001f) * currentObject.currentRotMatrix * Matrix.CreateTranslation(new Vector3(currentObject.position.X, currentObject.position.Y, currentObject.position.Z));
                                        effect.View = View;
                                        effect.Projection = Projection;
                                    }
                                    mesh.Draw();
                                }
                            }
                        }

                            // Draw the selection cylinders
                            if (game.displayObjectCylinders == true)
                            {
                                // Same rule as the selection circle, except that a far,
                                // selectable, ungrouped object that is itself a group still gets
                                // cylinders.
                                if ((currentObject.isSelected == true && currentObject.isSelectable == true) || (distance > 500000 && currentObject.isSelectable == true && currentObject.isInGroup == false))
                                {
                                    BlendState alphaBlend = new BlendState();
                                    alphaBlend.ColorSourceBlend = Blend.SourceAlpha;
                                    alphaBlend.ColorDestinationBlend = Blend.Zero;
                                    alphaBlend.AlphaSourceBlend = Blend.SourceAlpha;
                                    alphaBlend.AlphaDestinationBlend = Blend.Zero;
                                    alphaBlend.ColorBlendFunction = BlendFunction.Add;
                                    graphicsDevice.BlendState = alphaBlend;
                                    ds = DepthStencilState.None;
                                    graphicsDevice.DepthStencilState = ds;

                                    foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                                    {
                                        foreach (BasicEffect effect in mesh.Effects)
                                        {
                                            PlayerData p = new PlayerData();
                                            p = game.level1.getPlayerData(currentObject.owner);
                                            effect.DiffuseColor = new Vector3((float)p.color.R, (float)p.color.G, (float)p.color.B);
                                            if (game.gameSettings.colorReplacement == "On")
                                            {
                                                effect.DiffuseColor = GetReplacementColorV(game, p);
                                            }
                                            effect.Alpha = 1.0f;
                                            if (currentObject.isSelected == false)
                                            {
                                                // Cylinders fade at half the rate of circles and cap
                                                // at 0.35; for example at distance 1650000 alpha is
                                                // 1.4 times 0.25, which equals the cap of 0.35.
                                                effect.Alpha = (distance - 250000.0f) / 1000000.0f;
                                                effect.Alpha *= 0.25f;
                                            }
                                            if (effect.Alpha > 0.35f)
                                            {
                                                effect.Alpha = 0.35f;
                                            }
                                            effect.DiffuseColor *= effect.Alpha / 128.0f;

                                            // The base size is 10 times size times selectionSize
                                            // on every axis; only the height is then stretched by
                                            // the object's vertical position.
                                            float current = 10.0f * currentObject.size * currentObject.selectionSize;
                                            Vector3 newScale = new Vector3(current, current, current);
                                            // Height factor is 5 times the gap between the object
                                            // and plus layerSpacing, divided by layerSpacing: at Y
                                            // of 0 it is 5, at half of layerSpacing it is 2.5, and
                                            // at layerSpacing it is 0; a layerSpacing of zero
                                            // would divide by zero.
                                            newScale.Y = newScale.Y * (5.0f * ((currentObject.currentSystem.layerSpacing - currentObject.position.Y) / currentObject.currentSystem.layerSpacing));

                                            // Only the yaw from directionRadians.Y is applied,
                                            // unlike the circles, so the cylinder stays upright
                                            // whatever the object's pitch or roll.
                                            effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * newScale) * Matrix.CreateRotationY(currentObject.directionRadians.Y) * Matrix.CreateTranslation(currentObject.position);
                                            
                                            effect.View = View;
                                            effect.Projection = Projection;
                                        }
                                        mesh.Draw();
                                    }

                                    foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
                                    {
                                        foreach (BasicEffect effect in mesh.Effects)
                                        {
                                            PlayerData p = new PlayerData();
                                            p = game.level1.getPlayerData(currentObject.owner);
                                            effect.DiffuseColor = new Vector3((float)p.color.R, (float)p.color.G, (float)p.color.B);
                                            if (game.gameSettings.colorReplacement == "On")
                                            {
                                                effect.DiffuseColor = GetReplacementColorV(game, p);
                                            }
                                            effect.Alpha = 1.0f;
                                            if (currentObject.isSelected == false)
                                            {
                                                effect.Alpha = (distance - 250000.0f) / 1000000.0f;
                                                effect.Alpha *= 0.25f;
                                            }
                                            if (effect.Alpha > 0.35f)
                                            {
                                                effect.Alpha = 0.35f;
                                            }
                                            effect.DiffuseColor *= effect.Alpha / 128.0f;

                                            float current = 10.0f * currentObject.size * currentObject.selectionSize;
                                            Vector3 newScale = new Vector3(current, current, current);
                                            // Subtracting the negated spacing measures the gap
                                            // from minus layerSpacing: at Y of 0 the factor is 5,
                                            // and at minus layerSpacing it is 0, mirroring the
                                            // upward cylinder.
                                            newScale.Y = newScale.Y * (5.0f * ((currentObject.position.Y - -currentObject.currentSystem.layerSpacing) / currentObject.currentSystem.layerSpacing));

                                            effect.World =  transforms[mesh.ParentBone.Index] * Matrix.CreateScale(currentObject.displayScale * newScale) * Matrix.CreateRotationY(currentObject.directionRadians.Y) * Matrix.CreateTranslation(currentObject.position);
                                            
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


            // Every overlay above switched depth off and used its own blend state, so defaults are
            // restored here before weapons or nodes drawn later see them.
            ds = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = ds;
            graphicsDevice.BlendState = BlendState.AlphaBlend;


            // Drawing upgrade Nodes
            instanceCounter = 0;
            // Fourth pass over the same matches; it writes currentObject again, so after the call
            // that field holds the last matching object in idList.
            for (int i = 0; i < idList.Count; i++)
            {
                int objectID = game.FindObjectWithIndex(idList[i]);
                if (objectID != -1)
                {
                    if (game.ActiveObjects[objectID].typeOfObject == objectInfo.type && game.ActiveObjects[objectID].owner == objectInfo.owner)
                    {
                        currentObject = game.ActiveObjects[objectID];

                        // Draw those upgrade nodes that are open that match the current upgrade type
                        if (currentModel != null)
                        {
                            // Nodes are shown only for selected, selectable objects that have
                            // upgrade nodes, and game.shipUpgradeType chooses which of them
                            // appear.
                            if (currentObject.hasUpgradeNodes == true)
                            {
                                if (currentObject.isSelected == true && currentObject.isSelectable == true)
                                {
                                    for (int j = 0; j < currentObject.shipUpgradeNodes.Count; j++)
                                    {
                                        // For the two cruiser types an open node appears only when
                                        // its nodeType equals the current upgrade type; for any
                                        // other type every open node appears while the upgrade
                                        // type is below 4, whatever its nodeType.
                                        if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1")
                                        {
                                            if (currentObject.shipUpgradeNodes[j].occupied == false && game.shipUpgradeType == currentObject.shipUpgradeNodes[j].nodeType)
                                            {
                                                currentObject.shipUpgradeNodes[j].Draw(gameTime, graphicsDevice, View, Projection);
                                            }
                                        }
                                        else
                                        {
                                            if (currentObject.shipUpgradeNodes[j].occupied == false && game.shipUpgradeType < 4)
                                            {
                                                currentObject.shipUpgradeNodes[j].Draw(gameTime, graphicsDevice, View, Projection);
                                            }
                                        }
                                        // For instances where we are supposed to draw an occupied node, where occupied = module type
                                        // For powerplant, turret, or converter module type = 4
                                        if (currentObject.shipUpgradeNodes[j].occupied == true && game.shipUpgradeType == 4)
                                        {
                                            currentObject.shipUpgradeNodes[j].Draw(gameTime, graphicsDevice, View, Projection);
                                        }
                                        // Weapon or special module, so match node type to total of weapon type and game.shipUpgradeType - 5
                                        if (currentObject.shipUpgradeNodes[j].occupied == true && game.shipUpgradeType > 4 && (game.shipUpgradeType - 5) == currentObject.shipUpgradeNodes[j].nodeType)
                                        {
                                            currentObject.shipUpgradeNodes[j].Draw(gameTime, graphicsDevice, View, Projection);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
