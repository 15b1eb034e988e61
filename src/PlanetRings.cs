/*
 * Loads the ring model once and draws it each frame, with the model's bone transforms, the
 * object's rotation, scale and position, and at the alpha in objectAlpla. Draw switches the device
 * to alpha blending with read-only depth, then puts back opaque blending and default depth, so
 * objects drawn after it are not blended.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The ring band around a gas giant, drawn faint and alpha blended by its planet. The planet
    /// sets size and objectAlpla after Initialize.
    /// </summary>
    public class PlanetRings : GameObject
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Planets\\planetRings1");
            typeOfObject = "planetRings";
            size = 1;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Alpha blended with a read-only depth test, so the planet behind still shows.
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            graphicsDevice.DepthStencilState = DepthStencilState.DepthRead;

            // Each mesh is placed by its bone's transform relative to the model root, so the array
            // needs one entry per bone.
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = objectAlpla;
                    effect.LightingEnabled = true;
                    effect.DiffuseColor = new Vector3(0.6f, 0.6f, 0.6f);
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.EmissiveColor = new Vector3(0, 0, 0);
                    // The order matters: bone transform, then rotation (yaw from Y, pitch from X,
                    // roll from Z), then scale, then translation. This turns and sizes the ring
                    // about its own centre before moving it to position.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateScale(size) * Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }

            // These states must be restored so that later opaque draws write depth again.
            graphicsDevice.BlendState = BlendState.Opaque;
            graphicsDevice.DepthStencilState = DepthStencilState.Default;
        }
    }
}
