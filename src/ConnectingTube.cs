/*
 * Renders a connecting tube as two models, an opaque body and a glass shell, at a world position
 * with a fixed scale. Initialize loads both models and sets position, size and orientation. Draw
 * and DrawGlass then combine these with each mesh's bone transform to build the world matrix. Draw
 * renders the body with opaque blending. DrawGlass renders the shell with alpha blending and also
 * recomputes the visible and healthBarVisible flags from where the model's origin lands on screen.
 * Both draw methods read lighting from currentSystem, so it must be set before either is called.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class ConnectingTube : Unit
    {
        public Vector3 offsetPosition = Vector3.Zero;
        public bool occupied;
        public BuildingModule nodeOwner;

        /// <summary>
        /// Loads the body and glass models through the content pipeline and places the tube at
        /// initPosition. directionRadians starts at zero here, so both draw methods render the tube
        /// unrotated until it is changed.
        /// </summary>
        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation)
        {
            // Uniform scale used in the world matrix of both draw methods; 10 draws the model at
            // ten times its authored size.
            size = 10f;
            color = new Vector3(1, 1, 1);
            position = Vector3.Zero;
            directionRadians = new Vector3(0f, 0f, 0f);
            objectModel = content.Load<Model>("M\\B\\E\\EConnectingTube");
            glassModel = content.Load<Model>("M\\B\\E\\EConnectingTubeGlass");
            // Overwrites the zero assigned above, so the tube starts at the caller's position.
            position = initPosition;
        }

        public void Update(Game1 game1)
        {
        }
        /// <summary>
        /// Draws the glass shell with alpha blending and the default depth state, so the shell is
        /// depth-tested and writes depth. For each effect it lights the shell from the system's
        /// sun, builds the world matrix including warpOffset, and projects the model origin to set
        /// visibility. It draws a mesh only when that projection leaves it visible.
        /// </summary>
        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (glassModel != null)
            {
                BlendState blendState = new BlendState();
                DepthStencilState dss = new DepthStencilState();

                Matrix[] transforms = new Matrix[glassModel.Bones.Count];
                glassModel.CopyAbsoluteBoneTransformsTo(transforms);
                dss = new DepthStencilState();
                dss = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = dss;
                graphicsDevice.BlendState = BlendState.AlphaBlend;
                if (drawTransparent == true)
                {
                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                    dss = new DepthStencilState();
                    dss = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = dss;
                }

                // Get the transform matrix for this mesh
                foreach (ModelMesh mesh1 in glassModel.Meshes)
                {

                    foreach (BasicEffect effect in mesh1.Effects)
                    {
                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                        effect.DirectionalLight0.Direction = direction;
                        // The light direction becomes the normalized vector from the sun to this
                        // tube, scaled by 1.5. It replaces the direction assigned just above.
                        Vector3 lightSourcePosition = this.position - currentSystem.Sun.position;
                        lightSourcePosition.Normalize();
                        effect.DirectionalLight0.Direction = lightSourcePosition * 1.5f;

                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        effect.SpecularPower = 128f;

                        effect.AmbientLightColor = ambientColor;
                        // A disabled tube loses its ambient term and is lit only by the
                        // directional light.
                        if (isDisabled == true)
                        {
                            effect.AmbientLightColor = new Vector3(0, 0, 0);
                        }
                        // The world matrix below applies, in order, the bone transform, the
                        // uniform scale, yaw (Y), pitch (X) and roll (Z), then translation to
                        // position plus warpOffset.
                        effect.TextureEnabled = true;

                        // Copy over the animation transform matrix for this bone
                        effect.World = transforms[mesh1.ParentBone.Index] *
                                               Matrix.CreateScale(size) *

                            Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z) + warpOffset);
                        effect.View = View;
                        effect.Projection = Projection;
                        Microsoft.Xna.Framework.Graphics.Viewport viewport = graphicsDevice.Viewport;
                        // Projects the model-space origin through world, view and projection; the
                        // resulting X and Y are viewport pixels.
                        Vector3 screenSpace = viewport.Project(Vector3.Zero,
                                                                    Projection,
                                                                    View,
                                                                    effect.World);
                        screenPosition.X = screenSpace.X;
                        screenPosition.Y = screenSpace.Y;
                        // The bounds are strict: on a 1920x1080 viewport, an origin at X = 0 or X
                        // = 1920 counts as off screen.
                        if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width
                            && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                        {
                            visible = true;
                        }
                        else
                        {
                            visible = false;
                        }
                        // Objects typed "planet" are treated as visible whatever the projection
                        // gives.
                        if (typeOfObject == "planet")
                        {
                            visible = true;
                        }
                        healthBarVisible = visible;
                    }

                    // At this point visible holds the result from the mesh's last effect, and the
                    // flag stays set on the object after drawing.
                    if (visible == true)
                    {
                        mesh1.Draw();
                    }

                }
            }

        }

        /// <summary>
        /// Draws the tube body with opaque blending. Unlike DrawGlass, it does not add warpOffset
        /// to the translation and does not change visible.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState dss = new DepthStencilState();
            BlendState blendState = new BlendState();
            blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            blendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = BlendState.Opaque;
            dss = new DepthStencilState();
            // DepthRead tests against the depth buffer without writing to it.
            dss = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = dss;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            // Get the transform matrix for this mesh
            foreach (ModelMesh mesh1 in objectModel.Meshes)
            {

                foreach (BasicEffect effect in mesh1.Effects)
                {
                    // Color.White is converted to a normalized vector, so diffuse is 1 per
                    // channel.
                    effect.DiffuseColor = Color.White.ToVector3();
                    // Diffuse and alpha are forced to full on every draw, so the body is never
                    // faded.
                    effect.Alpha = 1f;
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                    effect.DirectionalLight0.Direction = direction;
                    effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                    effect.SpecularPower = 128f;

                    effect.AmbientLightColor = ambientColor;

                    // Copy over the animation transform matrix for this bone
                    effect.World = transforms[mesh1.ParentBone.Index] *
                                           Matrix.CreateScale(size) *
                    Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z));
                    effect.View = View;
                    effect.Projection = Projection;
                    Microsoft.Xna.Framework.Graphics.Viewport viewport = graphicsDevice.Viewport;
                    Vector3 screenSpace = viewport.Project(position,
                                                                Projection,
                                                                View,
                                                                effect.World);
                }

                // Every mesh is drawn regardless of the visible flag.
                mesh1.Draw();
            }
        }
    }
}
