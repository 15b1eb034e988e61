/*
 * Draws a straight line in the world between two points by stretching and turning one line model.
 * Initialize sets up the model and flags once. Each Draw then reads point1 and point2 and rewrites
 * position, yaw and X scale from them, so the line follows any change to the endpoints between
 * frames. Draw also projects the model origin to the screen and sets visible from it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;
using System;

namespace EmpyreanFrontier
{
    public class LineMarker : GameObject
    {
        /// <summary>
        /// World-space endpoints. Draw places the model at point1 and turns its X axis along point1
        /// minus point2.
        /// </summary>
        public Vector3 point1 = new Vector3(0, 0, 0);
        public Vector3 point2 = new Vector3(0, 0, 0);
        public int markerOwner;
        public int markerTarget;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;
            typeOfObject = "lineMarker";

            objectModel = content.Load<Model>("M\\P\\roundedLine");
            size = 1;


            maxHealth = 100; currentHealth = 100;
            isSelectable = true;
            modelRadius = 3000;

            selectionSize = 0.1f;
            healthBarSize = 0.0f;

            visible = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Set after base.Initialize, so this value replaces any influenceRadius the base call
            // assigns.
            influenceRadius = 200000;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState depth = new DepthStencilState();
            BlendState blendState = new BlendState();
            // Colour becomes source times source alpha with nothing kept from the target, so the
            // line overwrites what lies beneath. With DepthStencilState.None it also skips the
            // depth test.
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.Zero;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.Zero;
            blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;
            depth = new DepthStencilState();
            depth = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depth;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Rotation
                    Vector3 maths = new Vector3(0, 0, 0);
                    Vector3 direction = Vector3.Subtract(point1, point2);
                    direction.Normalize();
                    // Only yaw is derived, from the horizontal part of the direction. Negating Z
                    // matches the sign of CreateFromYawPitchRoll, e.g. direction (0,0,-1) gives
                    // yaw pi/2.
                    maths.Y = (float)Math.Atan2(-direction.Z, direction.X);
                    // Stretch along X is the full 3D distance over size times 1000, e.g. endpoints
                    // 5000 apart with size 1 give buildingScale.X = 5.
                    float lengthScale = Vector3.Distance(point1, point2) / (size * 1000);
                    Vector3 startPoint = point1;
                    buildingScale.X = lengthScale;

                    position = startPoint;
                    directionRadians.Y = maths.Y;



                    // Scale comes before rotation, so the model's X axis is stretched and then
                    // yawed into line; the translation last places it at point1.
                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateScale(size * buildingScale) *
                        Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                        Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));

                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 V = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);

                    // Projects the model origin after all transforms. visible is true only when
                    // that point lies strictly inside the viewport, and the last effect of the
                    // last mesh decides it.
                    V = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                    screenPosition.X = V.X;
                    screenPosition.Y = V.Y;

                    if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                    {
                        visible = true;
                    }
                    else
                    {
                        visible = false;
                    }
                }
                mesh.Draw();
            }
        }
    }
}
