/*
 * Places a selectable circle marker in the world with a wide influence radius and draws it as a
 * faint, see-through shape. Initialize sets display and health values around the shared GameObject
 * setup. Draw sets the device's blend and depth state itself, then draws each mesh and records
 * where the marker falls on screen, which sets the visible flag.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class ResourceScrapMarker : GameObject
    {
        public int markerOwner = 0;
        public int markerTarget = 0;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;
            typeOfObject = "resourceScrapMarker";
            objectModel = content.Load<Model>("M\\markerCircleScrap");

            size = 100;
            maxHealth = 100;
            currentHealth = 100;
            isSelectable = true;
            modelRadius = 3000;
            selectionSize = 0.1f;
            healthBarSize = 0f;

            visible = true;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // This is assigned after base.Initialize, so this value stands even if the base setup
            // writes influenceRadius.
            influenceRadius = 200000;

        }
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState originalDepthBufferState = new DepthStencilState();
            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.DestinationColor;
            blendState.ColorDestinationBlend = Blend.Zero;
            blendState.AlphaSourceBlend = Blend.DestinationColor;
            blendState.AlphaDestinationBlend = Blend.Zero;
            blendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = blendState;
            // The device ends up drawing with standard alpha blending, which the 0.1 alpha set on
            // each effect below needs for the faint look. The custom state is disposed once it is
            // no longer bound.
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            blendState.Dispose();

            originalDepthBufferState = new DepthStencilState();
            // With no depth test and no depth writes, the marker is drawn over whatever is already
            // in the scene and does not hide things drawn after it.
            originalDepthBufferState = DepthStencilState.None;


            graphicsDevice.DepthStencilState = originalDepthBufferState;


            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.DiffuseColor = new Vector3(128, 128, 128);
                    effect.Alpha = 0.1f;
                    // The world transform is applied in this order: the bone transform, a uniform
                    // scale by size (100), the rotation, then the translation to position.
                    effect.World = transforms[mesh.ParentBone.Index] *
                                Matrix.CreateScale(size) *
                                Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                                Matrix.CreateTranslation((new Vector3(position.X, position.Y, position.Z)));
                    effect.View = View;
                    effect.Projection = Projection;
                    Vector3 result = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                    // Projecting the model origin through the world matrix lands on the marker's
                    // position in screen space. visible is true only when that point is strictly
                    // inside the viewport, but the mesh below is drawn either way.
                    result = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                    screenPosition.X = result.X;
                    screenPosition.Y = result.Y;
                    if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                    {
                        visible = true;
                    }
                    else
                        visible = false;
                }
                mesh.Draw();
            }
        }
    }
}
