/*
 * Manages a wormhole exit that swells open, sheds particle clouds and then closes again unless it
 * is marked permanent. Initialize sets fixed unit stats, fills ten ring offsets and prepares an
 * exit beam. Initialize must run before Update or Draw, since both depend on those offsets and on
 * the beam. Update moves time and size forward and spawns cloud effects. Draw renders the beam,
 * then the model ten times as stacked spinning rings, then the selection marker and the vertical
 * cylinders. Draw also sets the visible flag from the rings' screen positions, and the next Update
 * reads it to decide whether clouds are spawned.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A wormhole exit that grows, emits particle clouds and shrinks again
    /// unless it is permanent
    /// </summary>
    public class WormholeScrap : Unit
    {
        /// <summary>
        /// Holds one extra spin angle per ring, and Draw reads entries 0 to 9. Initialize appends
        /// ten zeros, so each further Initialize call lengthens the list, but Draw still uses only
        /// the first ten.
        /// </summary>
        public List<float> rotationOffsets = new List<float>();
        /// <summary>
        /// Counts the seconds since the last cloud burst; Update resets it to zero once it passes
        /// one second.
        /// </summary>
        private float wormholeCloudTiming = 0;
        /// <summary>
        /// Sets the spin angle shared by all rings. Draw lowers it by one per second of elapsed
        /// time, so its rate follows draw calls rather than Update calls.
        /// </summary>
        private float wormholeRotation = 0;
        /// <summary>
        /// Sets the lifetime in seconds. The growth phase lasts 90% of it, which is 13.5 s with the
        /// default of 15.
        /// </summary>
        public float wormholeMaxTime = 15;
        /// <summary>
        /// Counts the seconds since creation, summed in Update; nothing shown resets it.
        /// </summary>
        public float wormholeTime = 0;
        
        /// <summary>
        /// When true, the shrink branch is skipped, so the wormhole keeps whatever size it reached
        /// while growing.
        /// </summary>
        public bool wormholePermanent;

        /// <summary>
        /// The beam belongs to this object: it is initialized with the same position, advanced in
        /// Update and drawn first in Draw.
        /// </summary>
        private WormholeExitBeam exitBeam = new WormholeExitBeam();

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 
            initPosition, Vector3 initRotation, int objectID )
        {
            hasShields = false;

            //this object deals no default ram damage
            ramDamage = 0;

            typeOfObject = "wormholeScrap";

            objectModel = content.Load<Model>(@"M\P\wormholeExit2");
            // The starting scale, which Update grows toward 50 and which every ring, selection and
            // cylinder size multiplies.
            size = 1;

            maxHealth = 1000000;
            currentHealth = 1000000;

            speed = 90;

            turningSpeed = .001f;

            modelRadius = 3000;

            /*
             * How big this object looks when we are selecting it
             */
            selectionSize = .1f;

            healthBarSize = 1;

            hasHealthBar = false;

            visible = true; 

            isSelectable = true;
           
            maxRange = 0;

            isTargetable = false;

            //set the rotation amounts for the ten rings' concentric turns
            for (int i = 0; i < 10; i++)
            {
                rotationOffsets.Add(0.0f);
            }

            // movable and collidable are set after the base call, so these later assignments are
            // the values that stay.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            movable = false;

            collidable = false;


            // The beam shares this wormhole's position, rotation and objectID.
            exitBeam.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        
        /*
         * This is our wormhole's update function
         * it grows the wormhole, shrinks it when its time runs out
         * and emits particle clouds
         */
        public override void Update(AdjustedGameTime gameTime)
        {   
            // Converts elapsed milliseconds to seconds so the result compares with
            // wormholeMaxTime.
            wormholeTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            
            // Growth runs for the first 90% of the lifetime; the shrink branch runs from then on.
            if (wormholeTime < wormholeMaxTime * 0.9f)
            {
                if (size < 50)
                {
                    // Size grows by ms/50 each frame, that is 20 units per second, so going from 1
                    // to the cap of 50 takes about 2.45 s.
                    size += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 50;
                    // Marks the model as stale after each size change.
                    modelUpToDate = false;

                    if (size > 50)
                        size = 50;
                }
            }
            else
            {
                //shrink the wormhole
                //No need to shrink it if it's permanent
                if (size > 0 && wormholePermanent == false)
                {
                    // Shrinks at the same 20 units per second; the 0.1 floor keeps the scale
                    // positive, so the model never collapses to zero.
                    size -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 50;
                    modelUpToDate = false;
                    if (size < .1f)
                        size = .1f;
                }
            }

            exitBeam.Update(gameTime);

            wormholeCloudTiming += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            // Fires about once per second; resetting to 0 rather than subtracting 1 throws away
            // the overshoot, so bursts drift slightly later than whole seconds.
            if (wormholeCloudTiming > 1)
            {
                wormholeCloudTiming = 0;
                // visible comes from the last Draw's screen test, so an off-screen wormhole spawns
                // no clouds.
                if (visible == true)
                {
                    // Sets the particle-quality multiplier. The loop runs while i < 4 × quality,
                    // which gives 4 iterations for unlisted settings, then 5, 6, 7 and 8 for
                    // settings 0 to 3; for example 4 × 1.41 = 5.64 allows i = 0 to 5. Each
                    // iteration adds two effects.
                    float quality = 1;
                    if(game.gameSettings.particleQuality == 0)
                    {
                        quality = 1.1f;
                    }
                    if (game.gameSettings.particleQuality == 1)
                    {
                        quality = 1.41f;
                    }
                    if (game.gameSettings.particleQuality == 2)
                    {
                        quality = 1.73f;
                    }
                    if (game.gameSettings.particleQuality == 3)
                    {
                        quality = 2f;
                    }

                    for (int i = 0; i < 4 * quality; i++ )
                    {
                        // One random rotation in degrees is shared by both effects in the pair.
                        Vector3 newRot = new Vector3(
                            unitRand.Next(0, 360),
                            unitRand.Next(0, 360),
                            unitRand.Next(0, 360));

                        // Each effect is appended and then reached through Count − 1, so these
                        // assignments must follow the Add with no other insert in between.
                        game.ActiveSpriteEffects.Add(new SpriteEffectExplosion2());

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, newRot, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;

                        // Doubles the lifespan and scales the expansion by displayScale. baseAlpha
                        // is divided by quality, so higher settings give more but fainter
                        // particles.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15 * displayScale;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f / quality;

                        // The second effect of the pair uses expansion type 0, a 1.75× lifespan
                        // and a 10× rate, and is more opaque at 0.75/quality.
                        game.ActiveSpriteEffects.Add(new SpriteEffectExplosion3());

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, newRot, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10 * displayScale;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / quality;
                    }
                }
            }

            // Base update runs last, after size and effects have changed.
            base.Update(gameTime);
        }

        /*
         * Our draw function
         */
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Copies the current display scale so the beam matches the rings.
            exitBeam.displayScale = displayScale;
            exitBeam.objectAlpla = 0.5f;
            exitBeam.color = new Vector3(0.75f, 0.75f, 0.6f);
            exitBeam.Draw(gameTime, graphicsDevice, View, Projection);

            DepthStencilState tempDepth = new DepthStencilState();
            BlendState tempBlend = new BlendState();

            // Uses alpha blending with a read-only depth state, so the translucent rings are
            // hidden behind nearer geometry but write no depth.
            graphicsDevice.BlendState = BlendState.AlphaBlend;

            tempDepth = new DepthStencilState();
            tempDepth = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = tempDepth;

            // Bone transforms are copied once and reused for the rings, the selection model and
            // both cylinders.
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            // The offset rises by 250 before each ring, so the rings sit from −1000 to +1250 on Y
            // around the position.
            Vector3 offset = new Vector3(0, -1250, 0);

            // Ring scales go 0.7, 0.9, 1.1, 1.3, 1.5, then back 1.3, 1.1, 0.9, 0.7, 0.5, so the
            // middle rings are widest.
            float scaleChange = 0.5f;

            wormholeRotation -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

            for (int k = 0; k < 10; k++)
            {
                offset.Y += 250;

                if (k < 5)
                {
                    scaleChange += 0.2f;
                }
                else
                {
                    scaleChange -= 0.2f;
                }
                // Ring k gains (10 − k) × ms/10000 radians each frame, which is 1 rad/s for ring 0
                // down to 0.1 rad/s for ring 9, so the rings turn at different speeds.
                rotationOffsets[k] = rotationOffsets[k] + (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000) * (10 - (k));
                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    foreach (BasicEffect target in mesh.Effects)
                    {
                        target.Alpha = 0.666f;

                        // Applies uniform scale, then yaw from the shared and per-ring spin, pitch
                        // and roll from directionRadians, then the ring offset. For example size
                        // 50, ring 4 (1.5) and displayScale 1 give a scale of 187.5.
                        target.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale((size * 2.5f) * scaleChange * displayScale) * Matrix.CreateFromYawPitchRoll(wormholeRotation + rotationOffsets[k], directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation((position + offset));

                        target.View = View;

                        target.Projection = Projection;


                        Viewport viewport = graphicsDevice.Viewport;
                        // Projects the model origin to the screen. visible becomes true only when
                        // it lies strictly inside the viewport, and each effect overwrites it, so
                        // the last ring decides.
                        Vector3 model2D = viewport.Project(Vector3.Zero, Projection, View, target.World);
                        screenPosition.X = model2D.X;
                        screenPosition.Y = model2D.Y;

                        if (screenPosition.X > 0)
                        {
                            if (screenPosition.X < graphicsDevice.Viewport.Width)
                            {
                                if (screenPosition.Y > 0)
                                {
                                    if (screenPosition.Y < graphicsDevice.Viewport.Height)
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
            
            //BLACK SELECTION
            if (isSelected == true && isSelectable == true)
            {
                tempBlend = new BlendState();
                tempBlend.ColorSourceBlend = Blend.SourceAlpha;
                tempBlend.ColorDestinationBlend = Blend.Zero;
                tempBlend.AlphaSourceBlend = Blend.SourceAlpha;
                tempBlend.AlphaDestinationBlend = Blend.Zero;
                tempBlend.ColorBlendFunction = BlendFunction.Add;

                graphicsDevice.BlendState = tempBlend;

                tempDepth = new DepthStencilState();
                tempDepth = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = tempDepth;


                foreach (ModelMesh mesh in game.selectionModel.Meshes)
                {
                    foreach (BasicEffect target in mesh.Effects)
                    {
                        target.DiffuseColor = new Vector3(Color.LightGray.R, Color.LightGray.G, Color.LightGray.B);

                        target.EnableDefaultLighting();

                        // The selection marker scales as 20 × size × selectionSize, which is 100
                        // at full size 50.
                        target.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale((20 * size) * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position);

                        target.View = View;

                        target.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }

            {
                // Stays 0 when game is null, which leaves an unselected cylinder's alpha below
                // zero.
                float foggedDistance = 0;
                if (game != null)
                {
                    foggedDistance = Vector3.Distance(position, game.cameraPosition);
                }

                tempBlend = new BlendState();
                tempBlend.ColorSourceBlend = Blend.SourceAlpha;
                tempBlend.ColorDestinationBlend = Blend.Zero;
                tempBlend.AlphaSourceBlend = Blend.SourceAlpha;
                tempBlend.AlphaDestinationBlend = Blend.Zero;
                tempBlend.ColorBlendFunction = BlendFunction.Add;

                graphicsDevice.BlendState = tempBlend;

                tempDepth = new DepthStencilState();
                // With no depth test, the cylinders draw over everything.
                tempDepth = DepthStencilState.None;
                graphicsDevice.DepthStencilState = tempDepth;

                foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                {
                    foreach (BasicEffect target in mesh.Effects)
                    {
                        PlayerData playerTemp = new PlayerData();

                        playerTemp = game.level1.getPlayerData(owner);

                        target.DiffuseColor = new Vector3(playerTemp.color.R, playerTemp.color.G, playerTemp.color.B);

                        target.Alpha = 1;
                        if (isSelected == false)
                        {
                            // When unselected, alpha is (distance − 250000)/1000000 × 0.25. At
                            // 1,250,000 it is 0.25, and it reaches the 0.35 cap from 1,650,000.
                            target.Alpha = ((foggedDistance - 250000) / 1000000);
                            target.Alpha *= 0.25f;
                        }

                        if (target.Alpha > 0.35)
                            target.Alpha = 0.35f;
                        // Player colour channels are byte values, so dividing alpha by 128 brings
                        // them to about one scale; for example 255 × 0.35/128 ≈ 0.70.
                        target.DiffuseColor *= target.Alpha / 128;

                        float selectionSizeTemp = 10 * size * selectionSize;
                        Vector3 finalSize = new Vector3(selectionSizeTemp, selectionSizeTemp, selectionSizeTemp);
                        // The upward height factor is 5 × (layerSpacing − y)/layerSpacing: 5 at y
                        // = 0 and 0 at y = layerSpacing.
                        finalSize.Y = finalSize.Y * (5 * (float)((currentSystem.layerSpacing - position.Y) / currentSystem.layerSpacing));
                        target.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(finalSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) * Matrix.CreateTranslation(position);    

                        target.View = View;

                        target.Projection = Projection;
                    }
                    mesh.Draw();
                }
                foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
                {
                    foreach (BasicEffect target in mesh.Effects)
                    {
                        PlayerData playerTemp = new PlayerData();

                        playerTemp = game.level1.getPlayerData(owner);

                        target.DiffuseColor = new Vector3(playerTemp.color.R, playerTemp.color.G, playerTemp.color.B);

                        target.Alpha = 1;
                        if (isSelected == false)
                        {
                            target.Alpha = ((foggedDistance - 250000) / 1000000);
                            target.Alpha *= 0.25f;
                        }

                        if (target.Alpha > 0.35)
                            target.Alpha = 0.35f;
                        target.DiffuseColor *= target.Alpha / 128;

                        float selectionSizeTemp = 10 * size * selectionSize;
                        Vector3 finalSize = new Vector3(selectionSizeTemp, selectionSizeTemp, selectionSizeTemp);
                        // The downward factor is 5 × (y + layerSpacing)/layerSpacing: 5 at y = 0
                        // and 0 at y = −layerSpacing.
                        finalSize.Y = finalSize.Y * (5 * (float)((position.Y - (float)-currentSystem.layerSpacing) / currentSystem.layerSpacing));
                        target.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(finalSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) * Matrix.CreateTranslation(position);

                        target.View = View;

                        target.Projection = Projection;
                    }
                    mesh.Draw();
                }

                // Rally lines are drawn only while selected and only once their model is loaded.
                if (rallyLines.objectModel != null && isSelected == true)
                {
                    rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
                }
            }
        }
    }
}
