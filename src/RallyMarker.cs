/*
 * Shows a fading marker circle and a pair of vertical cylinders at a world position. Initialize
 * loads the three models and stores the game reference, so it must run before either draw method.
 * Update advances currentTime by the frame's elapsed milliseconds, and Draw turns that clock into
 * the circle's transparency. DrawCylinder reads the layer spacing of the currently visible solar
 * system to stretch one cylinder upward and one downward from the marker.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier {
    public class RallyMarker {
        /// <summary>
        /// Both draw methods take their bone transforms from the circle model loaded here,
        /// including when they draw the cylinders.
        /// </summary>
        public virtual void Initialize(Game1 game1, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation) {
            this.objectModel = content.Load<Model>("M\\markerCircle");
            
            this.selectionCylinderUp = content.Load<Model>("M\\selectionCylinderUp1");
            this.selectionCylinderDown = content.Load<Model>("M\\selectionCylinderDown1");
            position = initPosition;
            game = game1;
        }
        public void Update(Game1 game1) {
            // No clamp is applied, so the clock keeps running past maxTime unless something
            // outside resets it.
            currentTime += (float)game1.time.ElapsedGameTime.TotalMilliseconds;
        }
        public virtual void DrawCylinder(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection) {
            // Layer spacing comes from the visible system, so nothing is drawn when no system
            // matches that index.
            if (game.FindSolarSystemWithIndex(game.level1.visibleSystem) == -1) {
                return;
            }
            // The spacing is the distance used as the top and bottom bound for stretching the
            // cylinders, and it is also the divisor in both stretch formulas.
            float sLayerSpacing = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].layerSpacing;
            Matrix[] boneTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);
            // With a zero destination factor, each covered pixel is replaced by the cylinder color
            // times its alpha instead of being mixed with what was already drawn.
            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.Zero;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.Zero;
            blendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = blendState;

            // Turning depth off makes the cylinders draw over the scene regardless of depth order,
            // and they also write no depth.
            DepthStencilState depthStencilState = new DepthStencilState();
            depthStencilState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthStencilState;
            foreach (ModelMesh mesh in this.selectionCylinderUp.Meshes) {
                foreach (BasicEffect effect in mesh.Effects) {
                    effect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    // The cap always applies after this fixed 1.0, so the cylinders are always
                    // drawn at alpha 0.2.
                    effect.Alpha = 1.0f;
                    if (effect.Alpha > 0.2) {
                        effect.Alpha = 0.2f;
                    }
                    float scale = 0.5f * size;
                    Vector3 vectorScaling = new Vector3(scale, scale, scale);
                    // This stretches the cylinder upward toward the top layer: with spacing 100, Y
                    // 20 and size 5, the scale is 2.5 × 5 × 0.8 = 10.
                    vectorScaling.Y *= 5 * ((sLayerSpacing - this.position.Y) / sLayerSpacing);
                    // The matrices apply the bone transform, then the scale, then yaw only, then
                    // the move to the marker, so the cylinder stays upright.
                    effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(vectorScaling) *
                        Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) *
                        Matrix.CreateTranslation(this.position);
                    effect.View = View;
                    effect.Projection = Projection;
                }

                mesh.Draw();
            }
            foreach (ModelMesh mesh in this.selectionCylinderDown.Meshes) {

                foreach (BasicEffect effect in mesh.Effects) {
                    effect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.Alpha = 1.0f;
                    if (effect.Alpha > 0.2) {
                        effect.Alpha = 0.2f;
                    }
                    float scale = 0.5f * size;
                    Vector3 vectorScaling = new Vector3(scale, scale, scale);
                    // This stretches the cylinder downward toward the bottom layer: with spacing
                    // 100, Y 20 and size 5, the scale is 2.5 × 5 × 1.2 = 15.
                    vectorScaling.Y *= 5 * ((position.Y - -sLayerSpacing) / sLayerSpacing);
                    effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(vectorScaling) *
                        Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) *
                        Matrix.CreateTranslation(this.position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }
        }
        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection) {
            DepthStencilState depthStencilState = new DepthStencilState();
            BlendState blendState = new BlendState();
            // Standard alpha blending lets the circle fade against the scene behind it.
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            blendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = blendState;

            depthStencilState = new DepthStencilState();

            depthStencilState = DepthStencilState.None;

            graphicsDevice.DepthStencilState = depthStencilState;
            Matrix[] boneTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);
            foreach (ModelMesh mesh in objectModel.Meshes) {
                
                foreach (BasicEffect effect in mesh.Effects) {
                    effect.DiffuseColor = new Vector3(Color.White.R, Color.White.G, Color.White.B);
                    // The circle fades in and then out around a currentTime of zero. At -500 alpha
                    // is 0, at -250 it is 0.125, at 0 it peaks at 0.25, and at 250 it is back to
                    // 0.125.
                    effect.Alpha = ((maxTime - Math.Abs(currentTime)) / maxTime) * 0.25f;
                    // Unlike the cylinders, the circle uses full yaw, pitch and roll and a uniform
                    // scale of size.
                    effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.size) *
                        Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                        Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z));
                    effect.View = View;
                    effect.Projection = Projection;
                    graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                }

                mesh.Draw();
            }
        }
        public Model selectionCylinderUp;
        public Model selectionCylinderDown;

        public Model objectModel;

        private Game1 game;
        /// <summary>
        /// Base scale for the circle; the cylinders use half of it across their width.
        /// </summary>
        public float size = 5f;
        public Vector3 color = new Vector3(1f, 1f, 1f);

        public Vector3 position = Vector3.Zero;
        public Vector3 directionRadians = new Vector3(0f, 0f, 0f);
        /// <summary>
        /// Half the length of the fade; currentTime starts at its negative so the circle begins
        /// fully transparent.
        /// </summary>
        public float maxTime = 500;
        public float currentTime = -500;
    }
}
