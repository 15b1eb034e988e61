using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One layer of the sky around the camera. Layers 1 to 4 are the space sky, -1 to -4 the
    /// planetary sky, 5 the planetary cloud layer and 6 the plain cloud layer (objectID picks it).
    /// The solar system moves each layer to the camera before drawing it, and the layers are
    /// drawn without depth so everything later lies in front of them.
    /// </summary>
    public class SkySphere : GameObject
    {
        public int skyLayer;
        public float rotationSpeed = 0;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            skyLayer = objectID;
            typeOfObject = "skySphere";
            if (objectID >= 1 && objectID <= 4)
            {
                objectModel = content.Load<Model>("M\\Sky\\skySphere" + objectID);
            }
            else if (objectID <= -1 && objectID >= -4)
            {
                objectModel = content.Load<Model>("M\\Sky\\skySphereP" + (-objectID));
            }
            else if (objectID == 5)
            {
                objectModel = content.Load<Model>("M\\Sky\\skyCloudSphereP");
                rotationSpeed = 0.002f;
            }
            else
            {
                objectModel = content.Load<Model>("M\\Sky\\skyCloudSphere");
                rotationSpeed = 0.001f;
            }
            // The sphere has to stay inside the far plane while it is centred on the camera.
            size = 1000;
            objectAlpla = 1;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            position = initPosition;
            directionRadians = initRotation;
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The cloud layers turn slowly; the others stay fixed.
            directionRadians.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * rotationSpeed;

            graphicsDevice.DepthStencilState = DepthStencilState.None;
            if (skyLayer == 5 || skyLayer == 6)
            {
                graphicsDevice.BlendState = BlendState.AlphaBlend;
            }
            else
            {
                graphicsDevice.BlendState = BlendState.Opaque;
            }
            graphicsDevice.RasterizerState = RasterizerState.CullNone;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.LightingEnabled = false;
                    effect.Alpha = objectAlpla;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateScale(size) * Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }

            graphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            graphicsDevice.BlendState = BlendState.Opaque;
            graphicsDevice.DepthStencilState = DepthStencilState.Default;
        }
    }
}
