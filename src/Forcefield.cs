/*
 * Holds and renders a force-field model. Initialize loads the mesh and stores its position, and
 * Update does nothing. Draw blends the field over the scene with its opacity taken from alpha,
 * with depth testing off and dim ambient, strongly specular lighting. Size, rotation in radians
 * and position combine into each mesh's world matrix. Callers change those public fields between
 * frames to move, turn, scale or fade the field.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class ForceField
    {
        public float size = 1;
        public Vector3 color = new Vector3(1, 1, 1);
        public Vector3 position = Vector3.Zero;
        /// <summary>
        /// Components are in radians. Y is used as yaw, X as pitch and Z as roll when the world
        /// matrix is built.
        /// </summary>
        public Vector3 directionRadians = new Vector3(0, 0, 0);
        public Model objectModel;
        /// <summary>
        /// Written into every mesh effect's Alpha on each Draw call.
        /// </summary>
        public float alpha = 1;

        #region INITIALIZATION

        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation)
        {
            objectModel = content.Load<Model>("M\\forcefield");
            position = initPosition;
        }
        

        #endregion

        #region UPDATE

        public void Update(Game1 game1)
        { 
        }

        #endregion

        #region DRAW

        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // One/InverseSourceAlpha blending mixes the premultiplied mesh colour with whatever
            // is already on screen, so alpha sets the opacity.
            BlendState bs = new BlendState();
            bs.ColorSourceBlend = Blend.One;
            bs.ColorDestinationBlend = Blend.InverseSourceAlpha;
            bs.AlphaSourceBlend = Blend.One;
            bs.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            bs.ColorBlendFunction = BlendFunction.Add;
            // The blend and depth states set here stay on the device after Draw returns, so later
            // draws inherit them unless they set their own.
            graphicsDevice.BlendState = bs;

            DepthStencilState dss = new DepthStencilState();
            dss = DepthStencilState.None;
            // DepthStencilState.None turns off both depth testing and depth writes. The field
            // therefore draws over everything already on screen and never hides what is drawn
            // after it.
            graphicsDevice.DepthStencilState = dss;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            // Absolute bone transforms place each mesh within the model before the field's own
            // scale, rotation and translation are applied.
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight0.SpecularColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularPower = 256;
                    effect.AmbientLightColor = new Vector3(0.01f, 0.01f, 0.01f);
                    effect.Alpha = alpha;

                    // The order is bone, then scale, then rotation, then translation. The field is
                    // therefore scaled and turned about its own origin before being moved to
                    // position.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z)); ;
                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 screenPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                }
                mesh.Draw();
            }
        }

        #endregion
    }
}
