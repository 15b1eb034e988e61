/*
 * Draws a fading flat target marker and, separately, a pair of vertical cylinders whose heights
 * show where the marker sits between the visible solar system's layers. Initialize loads the three
 * models and keeps the Game1 reference that DrawCylinder needs. Update advances currentTime in
 * milliseconds, and Draw turns that time into the marker's alpha. Both draw methods set the device
 * blend and depth-stencil states themselves and leave them changed afterwards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Class used to indicate something...
    /// </summary>
    public class GroundTargetMarker
    {
        //Stuff for cylinder selection marker
        public float size = 250;

        /// <summary>
        /// Tints only the flat marker in Draw; both cylinders are always drawn white.
        /// </summary>
        public Vector3 color = new Vector3(1, 1, 1);

        public Model selectionCylinderUp;
        public Model selectionCylinderDown;

        public Vector3 position = Vector3.Zero;

        /// <summary>
        /// Angles in radians; Draw uses all three components, while DrawCylinder uses only the Y
        /// component, as yaw.
        /// </summary>
        public Vector3 directionRadians = new Vector3(0, 0, 0);

        public Model objectModel;

        public float maxTime = 5000;
        /// <summary>
        /// Starts negative so the marker is already visible before the timer reaches zero; Draw
        /// uses the absolute value, so at -500 the alpha is (5000 - 500) / 5000 = 0.9.
        /// </summary>
        public float currentTime = -500;

        public bool hasBeenPlaced=false;

        public string cursorType = "null";

        /// <summary>
        /// Set only in Initialize; DrawCylinder reads the level through it, so Initialize must run
        /// before DrawCylinder.
        /// </summary>
        private Game1 game;

        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation)
        {
            this.objectModel = content.Load<Model>("M\\SLTargetCircle1");
            this.selectionCylinderUp = content.Load<Model>("M\\selectionCylinderUp1");
            this.selectionCylinderDown = content.Load<Model>("M\\selectionCylinderDown1");
            this.position = initPosition;
            this.game = game1;
        }

        public void Update(Game1 game1)
        {
            // Advances by the base game's elapsed time rather than by the AdjustedGameTime that
            // the draw methods receive.
            this.currentTime += (float)game1.time.ElapsedGameTime.TotalMilliseconds;
        }

        public virtual void DrawCylinder(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            int currentSolarSystemIndex = game.FindSolarSystemWithIndex(game.level1.visibleSystem);
            // When the visible system cannot be found, neither cylinder is drawn and the device
            // states are left as they were.
            if (currentSolarSystemIndex == -1)
            {
                return;
            }
            float layerSpacing = game.level1.solarSystems[currentSolarSystemIndex].layerSpacing;

            Matrix[] boneTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

            BlendState blendState1 = new BlendState();
            // The colour result is the source colour times the alpha already in the render target,
            // and the destination colour is discarded, so the cylinders show only where the target
            // holds alpha.
            blendState1.ColorSourceBlend = Blend.DestinationAlpha;
            blendState1.ColorDestinationBlend = Blend.Zero;

            blendState1.AlphaSourceBlend = Blend.DestinationAlpha;
            blendState1.AlphaDestinationBlend = Blend.Zero;
            blendState1.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState1;

            DepthStencilState stencilState1 = new DepthStencilState();
            // No depth test or depth write, so the cylinders draw over scene geometry regardless
            // of distance.
            stencilState1 = DepthStencilState.None;
            graphicsDevice.DepthStencilState = stencilState1;

            foreach (ModelMesh mesh1 in this.selectionCylinderUp.Meshes)
            {
                foreach (BasicEffect effect1 in mesh1.Effects)
                {
                    effect1.DiffuseColor = new Vector3(1, 1, 1);
                    effect1.Alpha = 1.0f;
                    if (effect1.Alpha > 0.25)
                    {
                        // Alpha always ends at 0.25 for every cylinder mesh.
                        effect1.Alpha = 0.25f;
                    }

                    float scale1 = 0.5f*size;
                    Vector3 modelScaleVector1 = new Vector3(scale1, scale1, scale1);
                    // Worked example: size 250 gives a base scale of 125, and with layerSpacing
                    // 1000 and Y 200 the height scale is 125 * 5 * 0.8 = 500. At Y equal to
                    // layerSpacing the upper cylinder collapses to zero height.
                    modelScaleVector1.Y *= 5 * ((layerSpacing - this.position.Y) / layerSpacing);//Provides squish effect that roughly indicates height of objectType

                    // Applies the bone transform, then the scale, then yaw only, then moves to the
                    // marker, so the cylinder stays upright whatever pitch or roll
                    // directionRadians holds.
                    effect1.World = boneTransforms[mesh1.ParentBone.Index] * Matrix.CreateScale(modelScaleVector1) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, 0, 0) * Matrix.CreateTranslation(this.position);
                    effect1.View = View;
                    effect1.Projection = Projection;
                }


                mesh1.Draw();
            }
            foreach (ModelMesh mesh1 in this.selectionCylinderDown.Meshes)
            {
                foreach (BasicEffect effect1 in mesh1.Effects)
                {
                    effect1.DiffuseColor = new Vector3(1, 1, 1);
                    effect1.Alpha = 1.0f;
                    if (effect1.Alpha > 0.25)
                    {
                        effect1.Alpha = 0.25f;
                    }

                    float scale1 = 0.5f*size;
                    Vector3 modelScaleVector1 = new Vector3(scale1, scale1, scale1);
                    // The lower cylinder grows with the marker's height above -layerSpacing: size
                    // 250, layerSpacing 1000 and Y 200 give 125 * 5 * 1.2 = 750, and at Y equal to
                    // -layerSpacing it is flat.
                    modelScaleVector1.Y *= 5 * ((this.position.Y - -layerSpacing) / layerSpacing);//Provides squish effect that roughly indicates height of objectType1

                    effect1.World = boneTransforms[mesh1.ParentBone.Index] * Matrix.CreateScale(modelScaleVector1) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, 0, 0) * Matrix.CreateTranslation(this.position);
                    effect1.View = View;
                    effect1.Projection = Projection;
                }


                mesh1.Draw();
            }
        }

        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState stencilState1 = new DepthStencilState();
            BlendState blendState1 = new BlendState();
            // Ordinary alpha blending for colour, unlike the destination-alpha mode that
            // DrawCylinder uses.
            blendState1.ColorSourceBlend = Blend.SourceAlpha;
            blendState1.ColorDestinationBlend = Blend.InverseSourceAlpha;

            blendState1.AlphaSourceBlend = Blend.DestinationAlpha;
            blendState1.AlphaDestinationBlend = Blend.Zero;
            blendState1.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState1;

            stencilState1 = new DepthStencilState();
            stencilState1 = DepthStencilState.None;
            graphicsDevice.DepthStencilState = stencilState1;

            Matrix[] boneTransforms1 = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms1);

            foreach (ModelMesh mesh1 in objectModel.Meshes)
            {
                foreach (BasicEffect effect1 in mesh1.Effects)
                {
                    effect1.DiffuseColor = this.color;
                    // Alpha peaks at 1 when currentTime is 0 and reaches 0 at maxTime; at 2500 ms
                    // it is 0.5, and past maxTime the value turns negative.
                    effect1.Alpha = ((maxTime - Math.Abs(this.currentTime)) / maxTime);
                    effect1.World = boneTransforms1[mesh1.ParentBone.Index] * Matrix.CreateScale(size) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z));
                    effect1.View = View;
                    effect1.Projection = Projection;

                    graphicsDevice.Viewport.Project(this.position, Projection, View, effect1.World);
                }
                mesh1.Draw();
            }
        }
    }
}
