/*
 * Models a timed wormhole entrance as an immobile unit that grows, holds and collapses over its
 * lifetime, drawn as a stack of ten spinning translucent rings. Initialize sets the unit's fixed
 * properties and one rotation offset per ring. Update advances the lifetime in seconds and scales
 * the size up or down. Once time runs out on a non-permanent wormhole, Update zeroes the health of
 * both this entrance and its wormholeExit. Draw uses size, rotationOffsets and wormholeRotation to
 * render the rings, then the selection marker, the owner-coloured vertical cylinders and the rally
 * lines. Draw's ring loop indexes the ten offsets Initialize creates, so Initialize must run
 * first.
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
    public class WormholeEntrance : Unit
    {
        /// <summary>
        /// One accumulated yaw offset per drawn ring; Draw reads and lowers entries 0 through 9.
        /// </summary>
        public List<float> rotationOffsets = new List<float>();
        /// <summary>
        /// Shared yaw in radians. Draw advances it by one radian per second of game time for every
        /// ring.
        /// </summary>
        float wormholeRotation = 0;
        /// <summary>
        /// Lifetime in seconds before a non-permanent wormhole has its health zeroed. Shrinking
        /// starts at 90% of this value.
        /// </summary>
        public float wormholeMaxTime = 15;
        /// <summary>
        /// Seconds elapsed since creation, accumulated in Update.
        /// </summary>
        public float wormholeTime = 0;
        /// <summary>
        /// When true, the wormhole never expires and never shrinks, though it still grows to full
        /// size.
        /// </summary>
        public bool wormholePermanent = false;

        /// <summary>
        /// Sets gameplay properties before calling base.Initialize, then sets movable to false
        /// after that call, so the later assignment is the one left in place. Removal does not go
        /// through combat: Update zeroes currentHealth when the lifetime ends.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;
            ramDamage = 0;
            typeOfObject = "wormholeEntrance";

            if (owner == "player")
            {
                objectModel = content.Load<Model>("M\\P\\wormhole");
            }
            else
            {
                objectModel = content.Load<Model>("M\\P\\wormhole");
            }

            // Starts at size 1; Update grows it to 60.
            size = 1;
            maxHealth = 1000000;
            currentHealth = 1000000;
            isIndestructible = true;
            speed = 90;
            turningSpeed = 0.001f;
            isSelectable = true;

            modelRadius = 3000;
            selectionSize = .1f;
            healthBarSize = 0;

            visible = true;
            isSelectable = true;
            maxRange = 0;
            isAttackable = false;

            // Ten offsets, matching the ten rings Draw renders.
            for (int i = 0; i < 10; i++)
            {
                rotationOffsets.Add(0);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            movable = false;
        }

        /// <summary>
        /// With the defaults, size grows at 20 units per second (ms/50), so from 1 it reaches the
        /// cap of 60 after about 2.95 s. Shrinking starts at 13.5 s (90% of 15) at 40 units per
        /// second (ms/25). It takes about 1.5 s to fall to the 0.1 floor, which matches the 1.5 s
        /// left before expiry at 15 s.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            wormholeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 1000;

            // Expiry zeroes health on both this entrance and the paired exit, so both ends close
            // together. The check repeats on every frame past the limit.
            if (wormholeTime >= wormholeMaxTime && !wormholePermanent)
            {
                currentHealth = 0;
                wormholeExit.currentHealth = 0;
            }

            if (wormholeTime < wormholeMaxTime * 0.9f)
            {
                // The clamp comes after the addition, so a long frame cannot leave size above 60.
                // modelUpToDate is cleared whenever size changes.
                if (size < 60)
                {
                    size += (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 50;
                    modelUpToDate = false;
                    if (size > 60)
                    {
                        size = 60;
                    }
                }
            }
            else
            {
                // The floor is 0.1, not 0. Since size stays above 0, this branch runs again each
                // frame and the clamp keeps re-applying 0.1.
                if (size > 0 && !wormholePermanent)
                {
                    size -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 25;
                    modelUpToDate = false;
                    if (size < .1f)
                    {
                        size = .1f;
                    }
                }
            }

            base.Update(gameTime);
        }

        

        /// <summary>
        /// Draws ten copies of the wormhole model stacked along Y with alpha blending and read-only
        /// depth, so the translucent rings do not write depth that would hide one another.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState depthStencilState = new DepthStencilState();
            BlendState blendState = new BlendState();
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            depthStencilState = new DepthStencilState();
            depthStencilState = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = depthStencilState;

            Matrix[] modelTransforms = new Matrix[objectModel.Bones.Count];

            objectModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

            // Ring j sits at a Y offset of -1000 + 250·j from position: ring 0 at -1000, ring 9 at
            // +1250.
            Vector3 position2 = new Vector3(0, -1250f, 0);

            // The scale factor climbs 0.7, 0.9, 1.1, 1.3, 1.5 for rings 0–4, then falls 1.3, 1.1,
            // 0.9, 0.7, 0.5 for rings 5–9, bulging in the middle. At size 60 the widest ring is
            // scaled by 60·2·1.5 = 180.
            float tempScale = .5f;
            wormholeRotation += (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 1000;

            for (int j = 0; j < 10; j++)
            {
                position2.Y += 250;
                if (j < 5)
                {
                    tempScale += 0.2f;
                }
                else
                {
                    tempScale -= 0.2f;
                }
                // Each ring's offset falls at (10 − j)/10 rad per second, against
                // wormholeRotation's +1 rad per second. Ring 0 therefore nets 0 and ring 9 nets
                // 0.9 rad per second, so the upper rings spin faster.
                rotationOffsets[j] -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000) * (10 - j);



                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.Alpha = 0.666f;
                        effect.World = modelTransforms[mesh.ParentBone.Index] *
                                               Matrix.CreateScale(size*2 * tempScale) *
                                               Matrix.CreateFromYawPitchRoll(wormholeRotation+rotationOffsets[j], directionRadians.X, directionRadians.Z) *
                                               Matrix.CreateTranslation(position + position2);

                        effect.View = View;
                        effect.Projection = Projection;

                        // Projects the ring's centre to screen coordinates. visible is overwritten
                        // for every effect, so the last mesh evaluated, belonging to ring 9,
                        // decides the result.
                        Vector3 objectPosition = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                        screenPosition.X = objectPosition.X;
                        screenPosition.Y = objectPosition.Y;

                        if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width)
                        {
                            if (screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                            {
                                visible = true;
                            }
                            else
                            {
                                visible = false;
                            }
                        }
                        else
                        {
                            visible = false;
                        }
                    }
                    mesh.Draw();
                    mesh.Draw();
                }
            }

            // The selection marker is scaled by 20·size·selectionSize, which is 120 at size 60
            // with selectionSize 0.1. It is green for owner "player" and red for any other owner.
            if (isSelected && isSelectable)
            {
                blendState = new BlendState();
                blendState.ColorSourceBlend = Blend.SourceAlpha;
                blendState.ColorDestinationBlend = Blend.Zero;
                blendState.AlphaSourceBlend = Blend.SourceAlpha;
                blendState.AlphaDestinationBlend = Blend.Zero;
                blendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = blendState;
                depthStencilState = new DepthStencilState();
                depthStencilState = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = depthStencilState;

                foreach (ModelMesh mesh in game.selectionModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        if (owner == "player")
                        {
                            effect.DiffuseColor = new Vector3(Color.Green.R, Color.Green.G, Color.Green.B);
                        }
                        else
                        {
                            effect.DiffuseColor = new Vector3(Color.Red.R, Color.Red.G, Color.Red.B);
                        }
                        effect.EnableDefaultLighting();

                        effect.World = modelTransforms[mesh.ParentBone.Index] *
                                               Matrix.CreateScale(20f * size * selectionSize) *
                                               Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                                               Matrix.CreateTranslation(position);

                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }


            // Camera distance drives the cylinders' fade below.
            float distanceFromCamera = 0;
            if (game != null)
            {

                distanceFromCamera = Vector3.Distance(position, game.cameraPosition);
            }




            // SourceAlpha/Zero blending writes the source colour scaled by alpha and discards what
            // lies behind it. With depth testing off, the cylinders draw over the scene geometry.
            blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.Zero;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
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
                    PlayerData currentPlayer = new PlayerData();
                    currentPlayer = game.level1.getPlayerData(owner);
                    effect.DiffuseColor = new Vector3(currentPlayer.color.R, currentPlayer.color.G, currentPlayer.color.B);

                    effect.Alpha = 1f;

                    // When unselected, alpha ramps with camera distance as (d − 250,000)/1,000,000
                    // · 0.25, giving 0.25 at d = 1,250,000. It reaches the 0.35 cap at 1,650,000
                    // and is zero or negative within 250,000. When selected, alpha is 1, clamped
                    // to 0.35.
                    if (isSelected == false)
                    {
                        effect.Alpha = (distanceFromCamera - 250000) / 1000000;
                        effect.Alpha = effect.Alpha * 0.25f;
                    }

                    if (effect.Alpha > 0.35f)
                    {
                        effect.Alpha = 0.35f;
                    }

                    // Colour channels here are in 0–255. Multiplying by alpha/128 gives, for
                    // example, 255·0.35/128 ≈ 0.70.
                    effect.DiffuseColor = effect.DiffuseColor * effect.Alpha / 128;

                    float newRadius = 10f * size * selectionSize;
                    Vector3 newScale = new Vector3(newRadius, newRadius, newRadius);
                    // The upward cylinder's height scales with the gap up to +layerSpacing: 5× the
                    // radius at Y = 0, shrinking to 0 at Y = layerSpacing. Only yaw is applied, so
                    // the cylinder stays vertical.
                    newScale.Y = newScale.Y * (5 * ((currentSystem.layerSpacing - position.Y) / currentSystem.layerSpacing));

                    effect.World = modelTransforms[mesh.ParentBone.Index] *
                                           Matrix.CreateScale(newScale) *
                                           Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) *
                                           Matrix.CreateTranslation(position);

                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }
            foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    PlayerData currentPlayer = new PlayerData();
                    currentPlayer = game.level1.getPlayerData(owner);
                    effect.DiffuseColor = new Vector3(currentPlayer.color.R, currentPlayer.color.G, currentPlayer.color.B);

                    effect.Alpha = 1f;

                    if (isSelected == false)
                    {
                        effect.Alpha = (distanceFromCamera - 250000) / 1000000;
                        effect.Alpha = effect.Alpha * 0.25f;
                    }

                    if (effect.Alpha > 0.35f)
                    {
                        effect.Alpha = 0.35f;
                    }

                    effect.DiffuseColor = effect.DiffuseColor * effect.Alpha / 128;

                    float newRadius = 10f * size * selectionSize;
                    Vector3 newScale = new Vector3(newRadius, newRadius, newRadius);
                    // Mirrors the upward cylinder using (Y + layerSpacing)/layerSpacing: 5× at Y =
                    // 0 and 0 at Y = −layerSpacing.
                    newScale.Y = newScale.Y * (5 * ((position.Y - -currentSystem.layerSpacing) / currentSystem.layerSpacing));

                    effect.World = modelTransforms[mesh.ParentBone.Index] *
                                           Matrix.CreateScale(newScale) *
                                           Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) *
                                           Matrix.CreateTranslation(position);

                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }
            // Rally lines are drawn only while the wormhole is selected and their model has been
            // loaded.
            if (rallyLines.objectModel != null)
            {
                if (isSelected)
                {
                    rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
                }
            }
        }
    }
}
