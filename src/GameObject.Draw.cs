/*
 * Renders a game object in 3D through XNA's BasicEffect: its main model, an optional glass layer,
 * a shield shell, and the selection markers drawn around it. Each pass copies the object model's
 * absolute bone transforms and sets the device's blend and depth state. It then fills every effect
 * with lighting, alpha and a world matrix built from size, orientation and position, and draws
 * mesh by mesh. Along the way the methods write shared fields: screenPosition from projecting the
 * object's origin, visible (forced on for planets) and healthBarVisible copied from visible. Each
 * method leaves the blend and depth state it last set on the graphics device.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public partial class GameObject
    {
        /// <summary>
        /// Draws a shell around a unit that has shields; groups and objects that are not units skip
        /// it. With a shieldModel the shell meshes are drawn with the object's own size,
        /// orientation and position. Without one, the object's own model is drawn again, enlarged
        /// by a per-type scale factor, as a half-opaque hull. The lighting uses the system light
        /// and the object's direction, and the ambient colour is the owner's player colour lifted
        /// toward grey.
        /// </summary>
        public virtual void DrawShields2(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isUnit == true && isGroup == false && hasShields == true)
            {
                BlendState blendState = new BlendState();
                DepthStencilState depthStencilState = new DepthStencilState();
                Matrix[] modelTransforms = new Matrix[objectModel.Bones.Count];
                // Bone transforms are taken from objectModel in both branches. The shell meshes
                // below look them up by their own parent bone index.
                objectModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

                float dist = 0;
                dist = Vector3.Distance(position, game.cameraPosition);

                blendState = new BlendState();
                // One/Zero with Add means the source colour and alpha replace whatever is already
                // in the target rather than mixing with it by alpha.
                blendState.ColorSourceBlend = Blend.One;
                blendState.ColorDestinationBlend = Blend.Zero;
                blendState.AlphaSourceBlend = Blend.One;
                blendState.AlphaDestinationBlend = Blend.Zero;
                blendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = blendState;

                depthStencilState = new DepthStencilState();
                // The default depth state both tests and writes depth, so the shell hides surfaces
                // drawn after it that lie behind it.
                depthStencilState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthStencilState;

                if (shieldModel != null)
                {
                    foreach (ModelMesh mesh in shieldModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.Alpha = 0.33F;

                            effect.LightingEnabled = true;
                            effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                            effect.DirectionalLight0.Direction = direction;
                            effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                            effect.SpecularPower = 128f;
                            // Each channel maps a byte through (c + 455) / 910, so 0 gives 0.5 and
                            // 255 gives 710 / 910 ≈ 0.78, keeping the tint pale. The result is
                            // then scaled by ambientLightStrength. getPlayerData(owner) is called
                            // once per channel for every effect.
                            effect.AmbientLightColor = new Vector3((game.level1.getPlayerData(owner).color.R + 455) / 910.0f, (game.level1.getPlayerData(owner).color.G + 455) / 910.0f, (game.level1.getPlayerData(owner).color.B + 455) / 910.0f) * ambientLightStrength;
                            effect.TextureEnabled = false;

                            // Defaults before the per-type overrides are a scale of 1.25 on every
                            // axis and alpha 0.5, which replaces the 0.33 set above.
                            Vector3 scaleFactor = new Vector3(1.25F, 1.25F, 1.25F);
                            effect.Alpha = 0.5F;

                            // The overrides are independent if statements checked in order, so a
                            // later match wins over an earlier one. No else links them.
                            if (typeOfObject == "heavyFighter")
                            {
                                scaleFactor = new Vector3(1.35F, 1.35F, 1.35F);
                                effect.Alpha = 1.0F;
                            }
                            if (typeOfObject == "cruiser1")
                            {
                                scaleFactor = new Vector3(1.05F, 1.25F, 1.25F);
                            }
                            if (typeOfObject == "frigate4" || typeOfObject == "frigate2" || typeOfObject == "colonyShip1" || typeOfObject == "colonyShip2" || typeOfObject == "colonyShip3" || typeOfObject == "colonyShip4")
                            {
                                scaleFactor = new Vector3(1.1F, 1.25F, 1.25F);
                            }
                            if (typeOfObject == "artilleryFrigate")
                            {
                                scaleFactor = new Vector3(1.1F, 1.15F, 1.15F);
                            }
                            if (typeOfObject == "frigate1")
                            {
                                scaleFactor = new Vector3(1.1F, 1.15F, 1.15F);
                            }
                            if (typeOfObject == "tradeShip")
                            {
                                scaleFactor = new Vector3(1.1F, 1.15F, 1.15F);
                            }
                            if (typeOfObject == "harvester")
                            {
                                effect.Alpha = 0.25F;
                            }
                            if (typeOfObject == "mcs")
                            {
                                scaleFactor = new Vector3(1.025F, 1.025F, 1.025F);
                                effect.Alpha = 0.666F;
                            }
                            if (typeOfObject == "bombFrigate")
                            {
                                scaleFactor = new Vector3(1.1F, 1.1F, 1.1F);
                                effect.Alpha = 0.666F;
                            }
                            // This sits after the ship types, so any building takes 1.025 scale
                            // and 0.666 alpha whatever type matched above. Only the shipyard,
                            // superLaser and cruiser1 checks that follow can change it again.
                            if (isBuilding == true)
                            {
                                scaleFactor = new Vector3(1.025F, 1.025F, 1.025F);
                                effect.Alpha = 0.666F;
                            }
                            if (typeOfObject == "cruiserShipyard" || typeOfObject == "superLaser")
                            {
                                scaleFactor = new Vector3(1.025F, 1.005F, 1.025F);
                                effect.Alpha = 0.666F;
                            }
                            // cruiser1 is tested a second time here, so its final values are
                            // (1.025, 1.05, 1.05) with alpha 0.666, not the (1.05, 1.25, 1.25) set
                            // earlier.
                            if (typeOfObject == "cruiser1")
                            {
                                scaleFactor = new Vector3(1.025F, 1.05F, 1.05F);
                                effect.Alpha = 0.666F;
                            }

                            scaleFactor *= 1.05F;
                            

                            // XNA composes row-vector matrices left to right: bone transform
                            // first, then uniform scale by size × buildingScale × warpScale, then
                            // yaw from directionRadians.Y, pitch from X and roll from Z, then
                            // translation to position plus warpOffset.
                            effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position + warpOffset);
                            effect.View = View;
                            effect.Projection = Projection;

                            var worldLocation = Vector3.Zero;
                            // The screen position is refreshed only for objects not inside a
                            // group. A group copies its own projected position onto every member
                            // in selectionObjects, so members share the group's on-screen point.
                            if (isInGroup == false)
                            {
                                // Projecting the model-space origin through World, View and
                                // Projection gives the pixel coordinates of the object's centre in
                                // the current viewport. Only X and Y are kept.
                                var projectLoc = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                                screenPosition.X = projectLoc.X;
                                screenPosition.Y = projectLoc.Y;

                                if (isGroup == true)
                                {
                                    for (int i = 0; i < selectionObjects.Count; i++)
                                    {
                                        selectionObjects[i].screenPosition = screenPosition;
                                    }
                                }
                            }

                            // Planets are forced visible here whatever earlier culling set.
                            // healthBarVisible then follows visible for every effect processed.
                            if (typeOfObject == "planet")
                            {
                                visible = true;
                            }

                            healthBarVisible = visible;
                        }

                        // The shell is drawn only when visible is set, which includes every planet
                        // after the check above.
                        if (visible == true)
                        {
                            mesh.Draw();
                        }
                    }
                }
                else
                {
                    // Without a shield model, the object's own meshes are redrawn as the shell.
                    // They use the same lighting and per-type override chain as above, but the
                    // scale factor is folded into the world matrix.
                    foreach (ModelMesh mesh in objectModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.Alpha = 0.33F;

                            effect.LightingEnabled = true;
                            effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                            effect.DirectionalLight0.Direction = direction;
                            effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                            effect.SpecularPower = 128f;
                            effect.AmbientLightColor = new Vector3((game.level1.getPlayerData(owner).color.R + 455) / 910.0f, (game.level1.getPlayerData(owner).color.G + 455) / 910.0f, (game.level1.getPlayerData(owner).color.B + 455) / 910.0f) * ambientLightStrength;
                            effect.TextureEnabled = false;

                            Vector3 scaleFactor = new Vector3(1.25F, 1.25F, 1.25F);
                            effect.Alpha = 0.5F;

                            if (typeOfObject == "heavyFighter")
                            {
                                scaleFactor = new Vector3(1.35F, 1.35F, 1.35F);
                                effect.Alpha = 1.0F;
                            }
                            if (typeOfObject == "cruiser1")
                            {
                                scaleFactor = new Vector3(1.05F, 1.25F, 1.25F);
                            }
                            if (typeOfObject == "frigate4" || typeOfObject == "frigate2" || typeOfObject == "colonyShip1" || typeOfObject == "colonyShip2" || typeOfObject == "colonyShip3" || typeOfObject == "colonyShip4")
                            {
                                scaleFactor = new Vector3(1.1F, 1.25F, 1.25F);
                            }
                            if (typeOfObject == "artilleryFrigate")
                            {
                                scaleFactor = new Vector3(1.1F, 1.15F, 1.15F);
                            }
                            if (typeOfObject == "frigate1")
                            {
                                scaleFactor = new Vector3(1.1F, 1.15F, 1.15F);
                            }
                            if (typeOfObject == "tradeShip")
                            {
                                scaleFactor = new Vector3(1.1F, 1.15F, 1.15F);
                            }
                            if (typeOfObject == "harvester")
                            {
                                effect.Alpha = 0.25F;
                            }
                            if (typeOfObject == "mcs")
                            {
                                scaleFactor = new Vector3(1.025F, 1.025F, 1.025F);
                                effect.Alpha = 0.666F;
                            }
                            if (typeOfObject == "bombFrigate")
                            {
                                scaleFactor = new Vector3(1.1F, 1.1F, 1.1F);
                                effect.Alpha = 0.666F;
                            }
                            if (isBuilding == true)
                            {
                                scaleFactor = new Vector3(1.025F, 1.025F, 1.025F);
                                effect.Alpha = 0.666F;
                            }
                            if (typeOfObject == "cruiserShipyard" || typeOfObject == "superLaser")
                            {
                                scaleFactor = new Vector3(1.025F, 1.005F, 1.025F);
                                effect.Alpha = 0.666F;
                            }
                            if (typeOfObject == "cruiser1")
                            {
                                scaleFactor = new Vector3(1.025F, 1.05F, 1.05F);
                                effect.Alpha = 0.666F;
                            }

                            // Alpha is set to 0.5 here after the chain, so in this branch every
                            // mesh is drawn at half opacity. Only the scale keeps the per-type
                            // values.
                            effect.Alpha = 0.5F;

                            // The enlargement multiplies the chosen factor. The default gives 1.25
                            // × 1.075 = 1.34375 on each axis, and cruiser1 ends at (1.025, 1.05,
                            // 1.05) × 1.075 ≈ (1.102, 1.129, 1.129).
                            scaleFactor *= 1.075F;

                            // Multiplying the scalar size by the vector factor gives a per-axis
                            // scale. A factor such as (1.1, 1.25, 1.25) stretches the hull less
                            // along model X than along Y and Z, before rotation is applied.
                            effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * scaleFactor * warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position + warpOffset);
                            effect.View = View;
                            effect.Projection = Projection;
                        }

                        // Unlike the shieldModel branch, these meshes are drawn without checking
                        // visible.
                        mesh.Draw();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the translucent glass layer of an object that has a glassModel, textured and lit
        /// like the main model. While the object is under construction (percentBuilt below 100), a
        /// second untextured pass in a fixed pale colour fades out as building completes. The glass
        /// meshes take their bone transforms from objectModel.
        /// </summary>
        public virtual void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (glassModel != null)
            {
                BlendState blendState = new BlendState();
                DepthStencilState depthStencilState = new DepthStencilState();
                Matrix[] modelTransforms = new Matrix[objectModel.Bones.Count];
                objectModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

                depthStencilState = new DepthStencilState();
                depthStencilState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthStencilState;

                // AlphaBlend mixes the glass with what is behind it by its alpha. The same state
                // is set again below before drawing.
                graphicsDevice.BlendState = BlendState.AlphaBlend;

                bool lDrawTransparent = drawTransparent;
                // While under construction the glass alpha tracks progress, e.g. percentBuilt 40
                // gives 0.4. Otherwise drawTransparentAlpha keeps whatever value the field already
                // holds, such as the 1.0 that Draw sets for buildings.
                if (percentBuilt < 100.0F)
                {
                    lDrawTransparent = true;
                    drawTransparentAlpha = percentBuilt / 100.0F;
                }


                graphicsDevice.BlendState = BlendState.AlphaBlend;

                depthStencilState = new DepthStencilState();
                // DepthRead tests depth without writing it, so the glass is hidden by nearer
                // surfaces but does not block anything drawn after it.
                depthStencilState = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = depthStencilState;

                foreach (ModelMesh mesh in glassModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.Alpha = drawTransparentAlpha;

                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                        effect.DirectionalLight0.Direction = direction;

                        // The light points from the sun toward the object, normalised and then
                        // multiplied by 1.5. It replaces the object direction assigned just above.
                        Vector3 lightDir = position - currentSystem.Sun.position;
                        lightDir.Normalize();
                        effect.DirectionalLight0.Direction = lightDir * 1.5F;

                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        effect.SpecularPower = 128f;
                        effect.AmbientLightColor = ambientColor * ambientLightStrength;
                        // A disabled object gets a pure red ambient colour in place of its own.
                        if (isDisabled == true)
                        {
                            effect.AmbientLightColor = new Vector3(1, 0, 0);
                        }
                        effect.TextureEnabled = true;

                        // Display models ignore the star system. They get a fixed white light
                        // along (0.5, -1, 0.5) and ambientColor scaled by ambientLightStrength.
                        if (isDisplayModel == true)
                        {
                            Vector3 diffuseColor = new Vector3(1, 1F, 1F);
                            Vector3 sunDir = new Vector3(0.5F, -1, 0.5F);
                            effect.LightingEnabled = true;
                            effect.DirectionalLight0.DiffuseColor = diffuseColor;
                            effect.DirectionalLight0.Direction = sunDir;
                            effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                            effect.SpecularPower = 128f;
                            effect.AmbientLightColor = ambientColor * ambientLightStrength;
                        }



                        effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position + warpOffset);
                        effect.View = View;
                        effect.Projection = Projection;

                        var worldLocation = Vector3.Zero;
                        var viewport = graphicsDevice.Viewport;
                        // Projects the model origin to screen pixels and stores X and Y in
                        // screenPosition, which the last processed effect leaves in place.
                        var projectLoc = viewport.Project(Vector3.Zero, Projection, View, effect.World);
                        screenPosition.X = projectLoc.X;
                        screenPosition.Y = projectLoc.Y;

                        if (typeOfObject == "planet")
                        {
                            visible = true;
                        }

                        healthBarVisible = visible;
                    }

                    // && binds before ||, so a mesh is drawn when it is visible and is not a
                    // building, is a CommandShip, or is a defensePlatform1 under construction.
                    // Display models and the flagship are drawn whether visible or not. Other
                    // buildings, including finished defense platforms, skip this pass.
                    if (visible == true && (isBuilding == false || typeOfObject == "CommandShip" || (typeOfObject == "defensePlatform1" && percentBuilt < 100.0F)) || (isDisplayModel == true || typeOfObject == "flagship"))
                    {
                        mesh.Draw();
                    }
                }
                // The second pass runs only during construction and draws the glass again
                // untextured on top of the first.
                if (percentBuilt < 100.0F)
                {
                    // Overwrite blending (One/Zero) with the default depth state: this pass
                    // replaces the colour behind it and writes depth.
                    blendState = new BlendState();
                    blendState.ColorSourceBlend = Blend.One;
                    blendState.ColorDestinationBlend = Blend.Zero;
                    blendState.AlphaSourceBlend = Blend.One;
                    blendState.AlphaDestinationBlend = Blend.Zero;
                    blendState.ColorBlendFunction = BlendFunction.Add;
                    graphicsDevice.BlendState = blendState;

                    depthStencilState = new DepthStencilState();
                    depthStencilState = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = depthStencilState;

                    foreach (ModelMesh mesh in glassModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            if (lDrawTransparent == true)
                            {
                                // The fade peaks early and shrinks as building completes. At
                                // percentBuilt 0 the ramp is 0.25 and alpha is 1 × 0.5 × 0.25 =
                                // 0.125. At 10 the ramp is 0.65 and alpha is 0.9 × 0.5 × 0.65 ≈
                                // 0.29. From 18.75 the ramp is capped at 1, so at 50 alpha is 0.5
                                // × 0.5 = 0.25.
                                float drawTransparentTemp = percentBuilt * 4.0F / 100.0F + 0.25F;
                                if (drawTransparentTemp > 1)
                                {
                                    drawTransparentTemp = 1;
                                }
                                effect.Alpha = ((100.0F - percentBuilt) / 100.0F) * 0.5F * drawTransparentTemp;
                            }

                            effect.LightingEnabled = true;
                            effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                            effect.DirectionalLight0.Direction = direction;

                            Vector3 lightDir = position - currentSystem.Sun.position;
                            lightDir.Normalize();
                            effect.DirectionalLight0.Direction = lightDir * 1.5F;

                            effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                            effect.SpecularPower = 128f;
                            effect.AmbientLightColor = ambientColor * ambientLightStrength;
                            if (isDisabled == true)
                            {
                                effect.AmbientLightColor = new Vector3(1, 0, 0);
                            }
                            effect.TextureEnabled = false;
                            // The final ambient for this pass is the fixed (1, 1, 0.8). It
                            // replaces both ambientColor and the red used for disabled objects.
                            effect.AmbientLightColor = new Vector3(1, 1, 0.8F);
                            effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position + warpOffset);
                            effect.View = View;
                            effect.Projection = Projection;

                            var worldLocation = Vector3.Zero;
                            var projectLoc = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                            screenPosition.X = projectLoc.X;
                            screenPosition.Y = projectLoc.Y;

                            if (typeOfObject == "planet")
                            {
                                visible = true;
                            }

                            healthBarVisible = visible;
                        }

                        // Unlike the first pass, this one draws any visible mesh, buildings
                        // included.
                        if (visible == true)
                        {
                            mesh.Draw();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the object's main model each frame, then its markers: a selection model, optional
        /// vertical cylinders and the rally lines. The model pass chooses opaque or alpha-blended
        /// drawing from construction progress and drawTransparent. The marker pass draws on top of
        /// all geometry and fades with camera distance.
        /// </summary>
        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Weapons are moved to the object's position before drawing, so they share its
            // location this frame.
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].position = position;
            }

            BlendState blendState = new BlendState();
            DepthStencilState depthStencilState = new DepthStencilState();
            Matrix[] modelTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

            bool lDrawTransparent = drawTransparent;
            // A finished building starts from full opacity. One still under construction then
            // overrides this with percentBuilt / 100, e.g. 25 gives 0.25, and is always drawn
            // transparent.
            if (isBuilding == true)
            {
                drawTransparentAlpha = 1.0F;
            }
            if (percentBuilt < 100.0F)
            {
                lDrawTransparent = true;
                drawTransparentAlpha = percentBuilt / 100.0F;
            }

            depthStencilState = new DepthStencilState();
            depthStencilState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = depthStencilState;

            // Opaque is the default blend. AlphaBlend is used only when the object is drawn
            // transparent.
            graphicsDevice.BlendState = BlendState.Opaque;


            if (lDrawTransparent == true)
            {
                graphicsDevice.BlendState = BlendState.AlphaBlend;

                depthStencilState = new DepthStencilState();
                depthStencilState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthStencilState;
            }

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // objectAlpla is the base alpha. drawTransparentAlpha replaces it whenever the
                    // transparent path is taken.
                    effect.Alpha = objectAlpla;

                    if (lDrawTransparent == true)
                    {
                        effect.Alpha = drawTransparentAlpha;
                    }

                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                    effect.DirectionalLight0.Direction = direction;


                    // The light runs from the sun toward the object, normalised. Every type but
                    // asteroids then gets it multiplied by 1.5.
                    Vector3 lightDir = position - currentSystem.Sun.position;
                    lightDir.Normalize();
                    effect.DirectionalLight0.Direction = lightDir;

                    if (typeOfObject != "asteroid")
                    {
                        effect.DirectionalLight0.Direction *= 1.5F;
                    }


                    // Units get a diffuse colour of 1.15, which brightens their texture above its
                    // stored colour.
                    if (isUnit == true)
                    {
                        Vector3 hilight = new Vector3(1.15F, 1.15F, 1.15F);
                        effect.DiffuseColor = hilight;
                    }

                    effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                    effect.SpecularPower = 128f;
                    effect.AmbientLightColor = ambientColor;

                    if (isDisplayModel == true)
                    {
                        effect.DiffuseColor = new Vector3(1, 1F, 1F);
                    }

                    // ambientOnly leaves the directional light at 0.01 for both diffuse and
                    // specular, so the ambient colour alone lights the model.
                    if (ambientOnly == true)
                    {
                        effect.DirectionalLight0.SpecularColor = new Vector3(0.01F, 0.01F, 0.01F);
                        effect.DirectionalLight0.DiffuseColor = new Vector3(0.01F, 0.01F, 0.01F);
                    }

                    if (isDisabled == true)
                    {
                        effect.AmbientLightColor = new Vector3(1, 0, 0);
                    }
                    effect.TextureEnabled = true;

                    // This block comes after the ambientOnly and unit settings, so display models
                    // always get the fixed white light along (0.5, -1, 0.5). Their ambient is
                    // scaled by ambientLightStrength, unlike the plain ambientColor used for other
                    // objects.
                    if (isDisplayModel == true)
                    {
                        Vector3 diffuseColor = new Vector3(1, 1F, 1F);
                        Vector3 sunDir = new Vector3(0.5F, -1, 0.5F);
                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = diffuseColor;
                        effect.DirectionalLight0.Direction = sunDir;
                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        effect.SpecularPower = 128f;
                        effect.AmbientLightColor = ambientColor * ambientLightStrength;
                    }



                    // Same world transform as the glass and shield passes: bone, then size ×
                    // buildingScale × warpScale, then yaw/pitch/roll from directionRadians (Y, X,
                    // Z), then position plus warpOffset.
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position + warpOffset);
                    effect.View = View;
                    effect.Projection = Projection;

                    var worldLocation = Vector3.Zero;
                    var viewport = graphicsDevice.Viewport;
                    // The projected centre goes to screenPosition for use elsewhere, e.g. placing
                    // the health bar.
                    var projectLoc = viewport.Project(Vector3.Zero, Projection, View, effect.World);
                    screenPosition.X = projectLoc.X;
                    screenPosition.Y = projectLoc.Y;

                    // Planets and objects flagged alwaysDraws are forced visible before
                    // healthBarVisible copies the flag.
                    if (typeOfObject == "planet" || alwaysDraws == true)
                    {
                        visible = true;
                    }

                    healthBarVisible = visible;
                }

                // Same rule as the glass pass: visible non-buildings, CommandShips and unfinished
                // defensePlatform1 are drawn, and display models and the flagship are drawn
                // regardless of visible.
                if (visible == true && (isBuilding == false || typeOfObject == "CommandShip" || (typeOfObject == "defensePlatform1" && percentBuilt < 100.0F)) || (isDisplayModel == true || typeOfObject == "flagship"))
                {
                    mesh.Draw();
                }
            }

            {
                // dist starts at -1 to mean "not yet measured". It is measured here, before the
                // markers below test it.
                float dist = -1;
                if (game != null)
                {
                    dist = Vector3.Distance(position, game.cameraPosition);
                }
                // && binds before ||: markers appear for a selected, selectable object, or for any
                // selectable object not in a group once the camera is over 500000 units away.
                if ((isSelected == true && isSelectable == true) || dist > 500000 && isSelectable == true && isInGroup == false)
                {
                    if (game != null && dist < 0)
                    {
                        dist = Vector3.Distance(position, game.cameraPosition);
                    }

                    blendState = new BlendState();
                    blendState.ColorSourceBlend = Blend.One;
                    blendState.ColorDestinationBlend = Blend.Zero;
                    blendState.AlphaSourceBlend = Blend.One;
                    blendState.AlphaDestinationBlend = Blend.Zero;
                    blendState.ColorBlendFunction = BlendFunction.Add;
                    graphicsDevice.BlendState = blendState;

                    depthStencilState = new DepthStencilState();
                    // DepthStencilState.None neither tests nor writes depth, so markers show
                    // through any geometry in front of them.
                    depthStencilState = DepthStencilState.None;
                    graphicsDevice.DepthStencilState = depthStencilState;

                    foreach (ModelMesh mesh in game.selectionModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            // Color channels are bytes, so this vector ranges 0 to 255 before the
                            // alpha / 128 scaling below.
                            PlayerData tempPlayerData = new PlayerData();
                            tempPlayerData = game.level1.getPlayerData(owner);
                            effect.DiffuseColor = new Vector3(tempPlayerData.color.R, tempPlayerData.color.G, tempPlayerData.color.B);

                            effect.Alpha = 1;
                            // Unselected markers fade in with distance: (dist − 250000) / 1000000
                            // × 0.5. The branch needs dist above 500000, so the smallest alpha is
                            // 0.125, and at 600000 it is 0.175. The 0.75 cap is reached at
                            // 1750000. A selected marker starts at 1 and is capped to 0.75.
                            if (isSelected == false)
                            {
                                effect.Alpha = (dist - 250000) / 1000000;
                                effect.Alpha = effect.Alpha * 0.5F;
                            }
                            if (effect.Alpha > 0.75)
                            {
                                effect.Alpha = 0.75F;
                            }
                            // Scaling by alpha / 128 turns the byte colour into a brightness, e.g.
                            // a 255 channel at alpha 0.75 gives about 1.49, and at 0.175 about
                            // 0.35.
                            effect.DiffuseColor *= effect.Alpha / 128F;

                            // The marker is scaled by 20 × size × selectionSize and placed at the
                            // bare position. buildingScale, warpScale and warpOffset are not
                            // applied.
                            effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(20 * size * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                            effect.View = View;
                            effect.Projection = Projection;
                        }

                        mesh.Draw();
                    }
                }

                // Cylinders are drawn only while game.displayObjectCylinders is set, under the
                // same selection or distance rule as the marker above.
                if (game.displayObjectCylinders == true)
                {
                    if ((isSelected == true && isSelectable == true) || dist > 500000 && isSelectable == true && isInGroup == false)
                    {
                        if (game != null && dist < 0)
                        {
                            dist = Vector3.Distance(position, game.cameraPosition);
                        }

                        blendState = new BlendState();
                        blendState.ColorSourceBlend = Blend.One;
                        blendState.ColorDestinationBlend = Blend.Zero;
                        blendState.AlphaSourceBlend = Blend.One;
                        blendState.AlphaDestinationBlend = Blend.Zero;
                        blendState.ColorBlendFunction = BlendFunction.Add;
                        graphicsDevice.BlendState = blendState;

                        depthStencilState = new DepthStencilState();
                        depthStencilState = DepthStencilState.None;
                        graphicsDevice.DepthStencilState = depthStencilState;

                        foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                        {
                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                PlayerData tempPlayerData = new PlayerData();
                                tempPlayerData = game.level1.getPlayerData(owner);
                                effect.DiffuseColor = new Vector3(tempPlayerData.color.R, tempPlayerData.color.G, tempPlayerData.color.B);

                                effect.Alpha = 1;
                                if (isSelected == false)
                                {
                                    // Cylinders fade more gently than the marker: the distance
                                    // alpha is multiplied by 0.25 and capped at 0.35, e.g. dist
                                    // 1000000 gives 0.75 × 0.25 = 0.1875, and the cap is reached
                                    // at 1650000.
                                    effect.Alpha = (dist - 250000) / 1000000;
                                    effect.Alpha = effect.Alpha * 0.25F;
                                }
                                if (effect.Alpha > 0.35)
                                {
                                    effect.Alpha = 0.35F;
                                }
                                effect.DiffuseColor *= effect.Alpha / 128F;

                                float scale = 10 * size * selectionSize;

                                Vector3 scalev = new Vector3(scale, scale, scale);
                                // The up cylinder's height shrinks as the object rises toward
                                // layerSpacing. At Y = 0 the factor is 5, at Y = layerSpacing / 2
                                // it is 2.5, and at Y = layerSpacing it is 0.
                                scalev.Y *= 5 * ((currentSystem.layerSpacing - position.Y) / currentSystem.layerSpacing);

                                // Only yaw is applied, so the cylinders stay vertical whatever the
                                // object's pitch and roll.
                                effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(scalev) * Matrix.CreateRotationY(directionRadians.Y) * Matrix.CreateTranslation(position);
                                effect.View = View;
                                effect.Projection = Projection;
                            }

                            mesh.Draw();
                        }

                        foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
                        {
                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                PlayerData tempPlayerData = new PlayerData();
                                tempPlayerData = game.level1.getPlayerData(owner);
                                effect.DiffuseColor = new Vector3(tempPlayerData.color.R, tempPlayerData.color.G, tempPlayerData.color.B);

                                effect.Alpha = 1;
                                if (isSelected == false)
                                {
                                    effect.Alpha = (dist - 250000) / 1000000;
                                    effect.Alpha = effect.Alpha * 0.25F;
                                }
                                if (effect.Alpha > 0.35)
                                {
                                    effect.Alpha = 0.35F;
                                }
                                effect.DiffuseColor *= effect.Alpha / 128F;

                                float scale = 10 * size * selectionSize;

                                Vector3 scalev = new Vector3(scale, scale, scale);
                                // The down cylinder mirrors the up one, using the distance to
                                // −layerSpacing. At Y = 0 the factor is 5, at Y = −layerSpacing /
                                // 2 it is 2.5, and at Y = −layerSpacing it is 0.
                                scalev.Y *= 5 * ((position.Y - -(currentSystem.layerSpacing)) / currentSystem.layerSpacing);

                                effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(scalev) * Matrix.CreateRotationY(directionRadians.Y) * Matrix.CreateTranslation(position);
                                effect.View = View;
                                effect.Projection = Projection;
                            }

                            mesh.Draw();
                        }
                    }
                }

                // Rally lines are drawn with their own Draw, only while this object is selected
                // and the rally lines have a model.
                if (rallyLines.objectModel != null && isSelected == true)
                {
                    rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
                }
            }
        }
    }
}
