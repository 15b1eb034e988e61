/*
 * A stationary, indestructible, non-collidable unit that opens a wormhole exit and later closes it
 * again. Over wormholeTime, Update grows size toward 50, then shrinks it unless the exit is
 * permanent. About once a second, while it is visible and near the camera, Update also spawns
 * bursts of explosion sprites. Draw renders the exit beam and ten stacked, counter-rotating copies
 * of the wormhole model. It then draws a selection highlight, two owner-coloured vertical
 * cylinders and rally lines. Initialize creates exactly ten entries in rotationOffsets, and Draw's
 * ten layers index them, so the two counts must stay equal.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier {
    public class WormholeExit : Unit {
        /// <summary>
        /// Only controls whether the beam is drawn; Update advances the beam every frame either
        /// way.
        /// </summary>
        public bool hasExitBeam = true;
        WormholeExitBeam exitBeam = new WormholeExitBeam();
        /// <summary>
        /// One accumulated yaw offset per stacked layer, indexed 0 to 9 by Draw.
        /// </summary>
        public List<float> rotationOffsets = new List<float>();
        /// <summary>
        /// Seconds since the last particle burst; reset to 0 whenever a burst spawns.
        /// </summary>
        float wormholeCloudTiming;
        /// <summary>
        /// Shared yaw for all layers, reduced by 1 radian per second, but only while Draw is being
        /// called.
        /// </summary>
        float wormholeRotation;
        /// <summary>
        /// With the default 15, growth continues until wormholeTime reaches 13.5 seconds and
        /// shrinking begins after that.
        /// </summary>
        public float wormholeMaxTime = 15;
        public float wormholeTime;
        /// <summary>
        /// When true, the shrinking phase is skipped and size stays at whatever it reached.
        /// </summary>
        public bool wormholePermanent;

        // Init
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID) {

            //Type of Object for the Player
            hasShields = false;
            ramDamage = 0;

            typeOfObject = "wormholeExit";

            //Set the 3D Models and sizes
            objectModel = content.Load<Model>(@"M\P\wormholeExit");
            size = 1f;

            //Set the Basic Values
            maxHealth = 1000000;
            currentHealth = maxHealth;
            isIndestructible = true;

            speed = 90;
            turningSpeed = 0.001f;

            //Selecting and Selection Size
            isSelectable = true;
            modelRadius = 3000;
            selectionSize = 0.1f;
            healthBarSize = 1;

            visible = true;
            isSelectable = true;

            maxRange = 0;
            isAttackable = false;

            collidable = false;

            // Ten zero offsets, one for each layer drawn in Draw.
            for (byte i = 0; i < 10; i++) {
                rotationOffsets.Add(0);
            }
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Set after base.Initialize, so this value stands even if the base assigns movable.
            movable = false;

            // The beam shares this unit's position, rotation and ID.
            exitBeam.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        // Update
        public override void Update(AdjustedGameTime gameTime) {
            wormholeTime += ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000);

            // Grows at elapsed ms / 50, i.e. 20 units per second, clamped at 50. From the initial
            // size 1 the full size is reached after about 2.45 seconds.
            if (wormholeTime < wormholeMaxTime * 0.9f) {
                if (size < 50) {
                    size += ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 50.0f);
                    modelUpToDate = false;

                    if (size > 50)
                        size = 50;

                }
            }
            else {
                if (size > 0 && !wormholePermanent) {
                    // Shrinks at the same 20 units per second, with a floor of 0.1 so the scale
                    // never reaches zero or goes negative.
                    size -= ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 50.0f);
                    modelUpToDate = false;

                    if (size < .1f)
                        size = .1f;
                }
            }

            exitBeam.Update(gameTime);

            // Keeps counting while the exit is hidden or far away, so a burst can fire on the
            // first frame it comes into range.
            wormholeCloudTiming += ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            if (visibleToPlayer) {
                float distance = Vector3.Distance(this.position, game.cameraPosition);

                if (distance < game.gameSettings.effectsViewSlider && wormholeCloudTiming > 1.0f) {
                    wormholeCloudTiming = 0;

                    float particleMultiplier = 1;

                    // The loop below runs while i < 4 * multiplier. Quality 0 gives 4.4, so 5
                    // passes; quality 1 gives 6; quality 2 gives 7; quality 3 gives 8; any other
                    // value gives 4. Each pass adds two effects.
                    if (game.gameSettings.particleQuality == 0)
                        particleMultiplier = 1.1f;
                    else if (game.gameSettings.particleQuality == 1)
                        particleMultiplier = 1.41f;
                    else if (game.gameSettings.particleQuality == 2)
                        particleMultiplier = 1.73f;
                    else if (game.gameSettings.particleQuality == 3)
                        particleMultiplier = 2;

                    for (int i = 0; i < (4 * particleMultiplier); i++) {
                        Vector3 randRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));

                        SpriteEffectExplosion2 fire = new SpriteEffectExplosion2();
                        // Each effect is appended first and then configured through the last index
                        // of the list.
                        game.ActiveSpriteEffects.Add(fire);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, randRotation, 0);

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        // These multiplications come after Initialize, so they scale whatever
                        // lifespan and explodeRate hold once Initialize has run. Alpha is divided
                        // by the multiplier so that denser bursts stay about as bright.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f / particleMultiplier;

                        // A second, brighter layer at the same spot and rotation, with a 1.75x
                        // lifespan and a 10x explode rate.
                        SpriteEffectExplosion3 fire2 = new SpriteEffectExplosion3();
                        game.ActiveSpriteEffects.Add(fire2);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, randRotation, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / particleMultiplier;
                    }
                }
            }

            // Runs the base unit update after the wormhole's own timing and effects.
            base.Update(gameTime);
        }

        // Draw
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection) {
            if (hasExitBeam) {
                exitBeam.Draw(gameTime, graphicsDevice, View, Projection);
            }

            // The wormhole layers use alpha blending with DepthRead, which depth-tests them
            // without writing depth, so overlapping translucent layers do not hide one another.
            DepthStencilState dss = new DepthStencilState();
            BlendState bs = new BlendState();
            //Enable Alpha Blending
            //(Alpha Blending is used to make things transparent.)
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            dss = new DepthStencilState();
            dss = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = dss;

            //Draw all of the 3D models
            Matrix[] modelTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

            //Draw any 3D extras for this unit
            Vector3 wormholeOffsetter = new Vector3(0, -1250, 0);
            // Rises by 0.2 for levels 0 to 4 (0.7 up to 1.5) and falls for levels 5 to 9 (1.3 down
            // to 0.5), making the stack widest in the middle. At size 50, level 4 scales by
            // 50*2.5*1.5 = 187.5.
            float wormhole1Size = 0.5f;
            wormholeRotation -= ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            for (int rotationLevels = 0; rotationLevels < 10; rotationLevels++) {
                wormholeOffsetter.Y += 250;
                if (rotationLevels < 5)
                    wormhole1Size += 0.2f;
                else
                    wormhole1Size -= 0.2f;

                // Lower levels spin faster: level 0 gains 1 radian per second and level 9 gains
                // 0.1.
                rotationOffsets[rotationLevels] += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000.0f) * (10 - rotationLevels);

                foreach (ModelMesh mesh in objectModel.Meshes) {
                    foreach (BasicEffect effect in mesh.Effects) {
                        effect.Alpha = 0.666f;
                        effect.World = modelTransforms[mesh.ParentBone.Index]
                                      * Matrix.CreateScale(size * 2.5f * wormhole1Size)
                                      * Matrix.CreateFromYawPitchRoll(wormholeRotation + rotationOffsets[rotationLevels], directionRadians.X, directionRadians.Z)
                                      * Matrix.CreateTranslation(position + wormholeOffsetter);
                        effect.View = View;
                        effect.Projection = Projection;

                        // Projects the model origin to screen space; visible ends up set from the
                        // last layer processed, the one at +1250.
                        screenPosition.X = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World).X;
                        screenPosition.Y = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World).Y;

                        if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                            visible = true;
                        else
                            visible = false;
                    }
                    mesh.Draw();

                    mesh.Draw();
                }
            }

            //If it is selected then draw a highlight around the unit
            if (isSelected && isSelectable) {
                bs = new BlendState();
                bs.ColorSourceBlend = Blend.SourceAlpha;
                bs.ColorDestinationBlend = Blend.One;
                bs.AlphaSourceBlend = Blend.SourceAlpha;
                bs.AlphaDestinationBlend = Blend.One;
                bs.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = bs;

                dss = new DepthStencilState();
                dss = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = dss;

                foreach (ModelMesh mesh in game.selectionModel.Meshes) {
                    foreach (BasicEffect effect in mesh.Effects) {

                        if (owner == "player")
                            effect.DiffuseColor = new Vector3(Color.Green.R, Color.Green.G, Color.Green.B);
                        else
                            effect.DiffuseColor = new Vector3(Color.Red.R, Color.Red.G, Color.Red.B);

                        effect.EnableDefaultLighting();
                        effect.World = modelTransforms[mesh.ParentBone.Index]
                                      * Matrix.CreateScale(20 * size * selectionSize)
                                      * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                      * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }

                    mesh.Draw();
                }
            }            
            
            // Stays 0 when game is null, which in the fade below gives an unselected alpha of
            // -0.0625.
            float cameraDistance = 0.0f;

            if (game != null)
                cameraDistance = Vector3.Distance(this.position, game.cameraPosition);

            bs = new BlendState();

            bs.ColorSourceBlend = Blend.SourceAlpha;
            bs.ColorDestinationBlend = Blend.One;
            bs.AlphaSourceBlend = Blend.SourceAlpha;
            bs.AlphaDestinationBlend = Blend.One;
            bs.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = bs;

            dss = new DepthStencilState();
            // With no depth testing, the cylinders show through any geometry in front of them.
            dss = DepthStencilState.None;
            graphicsDevice.DepthStencilState = dss;

            foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes) {
                foreach (BasicEffect effect in mesh.Effects) {
                    PlayerData tempPlayerData = new PlayerData();
                    tempPlayerData = game.level1.getPlayerData(owner);

                    effect.DiffuseColor = new Vector3(tempPlayerData.color.R / (float)1.0, tempPlayerData.color.G / (float)1.0,
                                                      tempPlayerData.color.B / (float)1.0);
                    effect.Alpha = 1;

                    if (isSelected == false) {
                        // Unselected, the cylinders fade in with camera distance: 1,250,000 gives
                        // alpha 0.25, and the 0.35 cap is reached at 1,650,000. Selected, alpha 1
                        // is capped to 0.35.
                        effect.Alpha = ((cameraDistance - 250000) / 1000000.0f);
                        effect.Alpha = effect.Alpha * 0.25f;
                    }

                    if (effect.Alpha > 0.35f)
                        effect.Alpha = 0.35f;

                    // Under additive blending this dims the colour; a channel of 255 at alpha 0.35
                    // becomes about 0.697.
                    effect.DiffuseColor = effect.DiffuseColor * (effect.Alpha / 128.0f);

                    float tempSizer = 10 * size * selectionSize;
                    Vector3 sizer = new Vector3(tempSizer,tempSizer,tempSizer);
                    // The height factor is 5*(layerSpacing - Y)/layerSpacing: 5 at Y = 0 and 0 at
                    // Y = layerSpacing.
                    sizer.Y = sizer.Y * (5.0f * ((currentSystem.layerSpacing - position.Y) / currentSystem.layerSpacing));

                    effect.World = modelTransforms[mesh.ParentBone.Index]
                                  * Matrix.CreateScale(sizer)
                                  * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0)
                                  * Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }

                mesh.Draw();
            }

            foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes) {
                foreach (BasicEffect effect in mesh.Effects) {
                    PlayerData tempPlayerData = new PlayerData();
                    tempPlayerData = game.level1.getPlayerData(owner);

                    effect.DiffuseColor = new Vector3(tempPlayerData.color.R / (float)1.0, tempPlayerData.color.G / (float)1.0,
                                                      tempPlayerData.color.B / (float)1.0);
                    effect.Alpha = 1;

                    if (isSelected == false) {
                        effect.Alpha = ((cameraDistance - 250000) / 1000000.0f);
                        effect.Alpha = effect.Alpha * 0.25f;
                    }

                    if (effect.Alpha > 0.35f)
                        effect.Alpha = 0.35f;

                    effect.DiffuseColor = effect.DiffuseColor * (effect.Alpha / 128.0f);
                    
                    float tempSizer = 10 * size * selectionSize;
                    Vector3 sizer = new Vector3(tempSizer,tempSizer,tempSizer);
                    // Mirror of the upward cylinder: the factor is 5 at Y = 0 and 0 at Y =
                    // -layerSpacing.
                    sizer.Y = sizer.Y * (5.0f * ((position.Y + currentSystem.layerSpacing) / currentSystem.layerSpacing));

                    effect.World = modelTransforms[mesh.ParentBone.Index]
                                  * Matrix.CreateScale(sizer)
                                  * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0)
                                  * Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }

                mesh.Draw();
            }

            // Rally lines are drawn only while selected and once their model has loaded.
            if (rallyLines.objectModel != null && isSelected) {
                rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
            }
        }
    }
}
