/*
 * Sets up and draws a lit, opaque chunk of a shattered planet. Initialize loads one of four chunk
 * models chosen from debrisType, runs base.Initialize and then turns the initial rotation into a
 * flight direction. Update keeps size at 1, so Draw scales by baseSize alone. Draw renders nothing
 * until explode is true. It then lights each mesh along the flight direction and draws it only
 * while a point 50 units above the chunk projects inside the viewport.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Chunk of a shattered planet. debrisType (any value; it picks one of four chunk models) and
    /// baseSize are set before Initialize, and the chunk flies out along its initial rotation.
    /// </summary>
    public class SpriteEffectPlanet1Debris : SpriteEffect
    {
        /// <summary>
        /// Read only in Initialize, so it must be set before that call.
        /// </summary>
        public int debrisType;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "debrisPlanet1";
            hasSound = false;

            typeOfExpansion = 1;
            currentLife = 0;
            lifespan = 3000;
            // debrisType 6 gives 6 % 4 + 1 = 3 and loads planet1Debris3; -5 gives 5 % 4 + 1 = 2.
            int piece = (Math.Abs(debrisType) % 4) + 1;
            objectModel = content.Load<Model>("M\\P\\planet1Debris" + piece);
            objectModelLowRes = content.Load<Model>("M\\P\\planet1Debris" + piece);
            objectBillboard = new BillboardEffect();
            objectBillboard.Initialize(game1, initPosition, 10.0f, 1);
            // baseSize comes from the caller and scales the chunk with the planet.
            size = 1f;
            baseEffectVolume = 0.5f;
            if (isUpgraded)
            {
                Random random = new Random(game.RandomSeed());
                color = new Vector3(((float)random.Next(40, 100)) / (100f), ((float)random.Next(40, 100)) / (100f), ((float)random.Next(40, 100)) / (100f));
            }
            // direction is set after this call, so the chunk keeps the value derived from
            // initRotation; with no rotation it is (1, 0, 0).
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // The chunk flies out along the way its rotation faces.
            direction = Vector3.Transform(new Vector3(1, 0, 0), Matrix.CreateFromYawPitchRoll(initRotation.Y, initRotation.X, initRotation.Z));
            // Fading starts at 2250, three quarters of the 3000 lifespan.
            fadeStart = lifespan * 0.75f;
            explodeRate = 1.0f;
        }
        /// <summary>
        /// Pins size at 1 around base.Update; the chunk's scale is its baseSize.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            size = 1f;
            base.Update(gameTime);
            size = 1f;
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (explode == true)
            {
                DepthStencilState stencil = new DepthStencilState();
                stencil = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = stencil;
                // Opaque blending with default depth testing draws the chunk as a solid that
                // hides, and can be hidden by, other geometry.
                graphicsDevice.BlendState = BlendState.Opaque;
                Matrix[] transforms = new Matrix[objectModel.Bones.Count];
                // Each mesh picks its bone's model-space matrix from this array by
                // ParentBone.Index.
                objectModel.CopyAbsoluteBoneTransformsTo(transforms);

                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.EnableDefaultLighting();
                        // effectAlpha 1 and baseAlpha 1 give 0.5.
                        effect.Alpha = (effectAlpha / 2f) * baseAlpha;
                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                        // The flight direction doubles as the light direction.
                        effect.DirectionalLight0.Direction = direction;
                        // This is the color of the sunlight hitting the object
                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        // This is the shininess of the object
                        effect.SpecularPower = 128f;
                        // This is the color everything is hit with regardless of the sun
                        effect.AmbientLightColor = ambientColor;
                        effect.TextureEnabled = true;
                        // Applied left to right: bone transform, rotation from directionRadians,
                        // scale, then translation; with size held at 1, baseSize 4 draws the chunk
                        // at four times model size.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateScale(size * baseSize) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                        effect.DiffuseColor = color;
                        Vector3 screenPos;
                        screenPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                        Vector3 difference = Vector3.Zero;
                        difference.Y = 50;
                        // Visibility is judged from the point 50 world units above the chunk.
                        screenPos = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, Matrix.CreateTranslation(position + difference));
                        screenPosition.X = screenPos.X;
                        screenPosition.Y = screenPos.Y;
                        // Bounds are strict: on a 1280 by 720 viewport, (640, 360) is visible but
                        // X 0 or Y 720 is not.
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
                    // Every effect of the mesh projects the same point, so the value left by the
                    // last one decides the draw.
                    if (visible == true)
                    {
                        mesh.Draw();
                    }
                }
            }
        }

    }
}
