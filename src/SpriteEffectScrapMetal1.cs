/*
 * Spawns one of four scrap-metal debris models as a timed sprite effect. On terrestrial maps the
 * debris falls under growing gravity until it rests 1000 above a platform. Initialize picks the
 * model with a seeded random number, builds a billboard at the spawn point, and sets lifespan,
 * size, fade and explode values around the base SpriteEffect setup. Update runs the base update
 * first and then applies the fall. Draw renders meshes only while explode is set and the frame
 * rate is above 20, and only those whose projected point lies inside the viewport.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
namespace EmpyreanFrontier
{
    public class SpriteEffectScrapMetal1 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "scrap1";

            hasSound = false;

            typeOfExpansion = 1;

            currentLife = 0;
            lifespan = 1000;

            // Next(0, 4) yields 0 to 3; values 0, 1 and 2 pick scrap1 to scrap3, and 3 falls
            // through to scrap4 in the else branch.
            Random random = new Random(game1.RandomSeed());

            int scrapOption = random.Next(0, 4);
            // The chosen option replaces the caller's objectID, so both base.Initialize calls
            // receive 0 to 3.
            objectID = scrapOption;
            if (scrapOption == 0)
            {
                objectModel = content.Load<Model>("M\\Misc\\scrap1");
                // The same model is loaded as the low-resolution version, so detail does not
                // change with distance.
                objectModelLowRes = content.Load<Model>("M\\Misc\\scrap1");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else if (scrapOption == 1)
            {
                objectModel = content.Load<Model>("M\\Misc\\scrap2");
                objectModelLowRes = content.Load<Model>("M\\Misc\\scrap2");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else if (scrapOption == 2)
            {
                objectModel = content.Load<Model>("M\\Misc\\scrap3");
                objectModelLowRes = content.Load<Model>("M\\Misc\\scrap3");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else
            {
                objectModel = content.Load<Model>("M\\Misc\\scrap4");
                objectModelLowRes = content.Load<Model>("M\\Misc\\scrap4");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Update sets size to 10 on every frame, so this 5 holds only until the first update.
            size = 5;

            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                Random random2 = new Random(game.RandomSeed());

                // Each channel is Next(40, 100) / 100, from 0.40 to 0.99; for example 55 gives
                // 0.55.
                color = new Vector3(random2.Next(40, 100) / 100f, random2.Next(40, 100) / 100f, random2.Next(40, 100) / 100f);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Computed from the lifespan at this point, 1000 × 0.25 = 250; it is not recomputed
            // when Update raises lifespan to 5000.
            fadeStart = lifespan * 0.25f;

            explodeRate = 25;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // The base update runs before the fall, so base logic sees the position from the
            // previous frame.
            base.Update(gameTime);

            if (currentSystem.isTerrestrialMap)
            {
                // Reassigned on every update while the map is terrestrial.
                lifespan = 5000;
                if (currentSystem.isOverPlatform(position))
                {
                    float platHeight = currentSystem.isOverPlatformHeight(position);
                    // Falls only while more than 1000 above the platform; at or below that height
                    // it snaps to the floor.
                    if (platHeight + 1000 < position.Y)
                    {
                        // Position moves by the current speed before the speed grows by 10000 per
                        // second, read from game.time. For a 16 ms frame the speed rises by 160.
                        position.Y -= gravitySpeed * ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                        gravitySpeed += 10000 * ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                    }
                    else
                    {
                        // Clamps to the floor, but gravitySpeed keeps its accumulated value.
                        position.Y = platHeight + 1000;
                    }
                }
                else
                {
                    // Away from any platform there is no floor, so the debris keeps accelerating
                    // downward.
                    position.Y -= gravitySpeed * ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                    gravitySpeed += 10000 * ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                }
            }
            
            size = 10;
            
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Skipped entirely when explode is false or the frame rate is 20 or lower.
            if (explode && game.frameRate > 20)
            {
                // Full depth testing and opaque blending, so the debris occludes and is occluded
                // like solid geometry.
                DepthStencilState depthState = new DepthStencilState();
                depthState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthState;

                graphicsDevice.BlendState = BlendState.Opaque;

                Matrix[] boneTransforms = new Matrix[objectModel.Bones.Count];
                objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.EnableDefaultLighting();
                        // Alpha is halved; with effectAlpha 1 and baseAlpha 1 it is 0.5.
                        effect.Alpha = (effectAlpha / 2) * baseAlpha;
                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                        effect.DirectionalLight0.Direction = direction;
                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        effect.SpecularPower = 128;
                        effect.AmbientLightColor = ambientColor;
                        effect.TextureEnabled = true;

                        // In XNA's row-vector order this applies the bone, then rotation, then
                        // scale by size × baseSize, then translation to position.
                        effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                            * Matrix.CreateScale(size * baseSize) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                        effect.DiffuseColor = color;

                        Vector3 screenPos;
                        // This result is replaced by the next projection before use.
                        screenPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);

                        Vector3 locationOffset = Vector3.Zero;
                        locationOffset.Y = 50;
                        // Projects a point 50 above position to screen space for the visibility
                        // check.
                        screenPos = graphicsDevice.Viewport.Project(Vector3.Zero, Projection,
                        View, Matrix.CreateTranslation(position + locationOffset));
                        screenPosition.X = screenPos.X;
                        screenPosition.Y = screenPos.Y;

                        // Strict bounds, so a point exactly on a viewport edge counts as not
                        // visible.
                        if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width &&
                            screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                            visible = true;
                        else
                            visible = false;
                    }
                    // Uses the visibility computed in the effect loop for this mesh.
                    if (visible)
                        mesh.Draw();
                }

            }
        }
    }
}
