/*
 * Describes a placement point on a building that is drawn as a marker model. Initialize loads a
 * circle marker, or a square one when isWeaponNode is already set, and stores the start position
 * and rotation. Draw renders the marker alpha-blended, with a tint chosen from its flags, and
 * needs Initialize to have run first because it reads objectModel. Fields such as occupied,
 * nodeOwner, nodeCommandConnected and offsetPosition are held here but not read by this class's
 * own code.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace EmpyreanFrontier
{
    public class BuildingNode
    {
        public Vector3 displayOffset = new Vector3(0, 0, 0);
        /// <summary>
        /// Must be set before Initialize, which picks the marker shape from it; Draw also reads it
        /// to choose the yellowish tint.
        /// </summary>
        public bool isWeaponNode = false;
        /// <summary>
        /// When true, Draw tests against the depth buffer without writing to it; when false, the
        /// marker draws over everything regardless of depth.
        /// </summary>
        public bool useDepthRead = false;
        public Model objectModel;
        /// <summary>
        /// Takes priority over the other tints: while this is set, Draw paints the marker green.
        /// </summary>
        public bool isClosestNode = false;
        /// <summary>
        /// Copied into each effect's Alpha, so with Draw's blend state 0 hides the marker and 1
        /// makes it opaque.
        /// </summary>
        public float alpha = 1.0f;
        public float size = 5;
        public bool occupied = false;
        public BuildingModule nodeOwner = null;
        public BuildingModule nodeCommandConnected = null;
        public Vector3 color = new Vector3(1.0f, 1.0f, 1.0f);
        public Vector3 position = Vector3.Zero;
        public Vector3 offsetPosition = Vector3.Zero;//offset from parent ship's position
        /// <summary>
        /// Euler angles in radians; Draw reads Y as yaw, X as pitch and Z as roll.
        /// </summary>
        public Vector3 directionRadians = new Vector3(0, 0, 0);

        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation)
        {
            // Only the flag's value at this moment matters: changing isWeaponNode later changes
            // the tint in Draw but not the loaded shape.
            if (!this.isWeaponNode)
            {
                objectModel = content.Load<Model>("M\\markerCircle");
            }
            else
            {
                objectModel = content.Load<Model>("M\\markerSquare");
            }
            position = initPosition;
            directionRadians = initRotation;
        }
        public void Update(Game1 game1)
        {
           
        }

        /// <summary>
        /// Sets the device blend and depth state and leaves them set after drawing, so draws that
        /// follow inherit them.
        /// </summary>
        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState previousDepthStencil = new DepthStencilState();
            BlendState previousBlendState = new BlendState();
            // Source-over blending: result = marker * alpha + background * (1 - alpha), so alpha
            // 0.5 shows half marker and half background.
            previousBlendState.ColorSourceBlend = Blend.SourceAlpha;
            previousBlendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            previousBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            previousBlendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            previousBlendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = previousBlendState;
            previousDepthStencil = new DepthStencilState();
            if (!this.useDepthRead)
            {
                previousDepthStencil = DepthStencilState.None;
            }
            else
            {
                previousDepthStencil = DepthStencilState.DepthRead;
            }
            graphicsDevice.DepthStencilState = previousDepthStencil;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    if (!this.isClosestNode)
                    {
                        if (this.isWeaponNode)
                        {
                            effect.DiffuseColor = new Vector3(1.0f, 1.0f, 0.5f);
                        }
                        else
                        {
                            // Each byte of white divided by 255 gives (1, 1, 1), which is an
                            // untinted diffuse colour.
                            effect.DiffuseColor = new Vector3(((float)Color.White.R / 255.0f), ((float)Color.White.G / 255.0f), ((float)Color.White.B / 255.0f));
                        }
                    }
                    else
                    {
                        effect.DiffuseColor = new Vector3(0.0f, 1.0f, 0.0f);
                    }
                    effect.Alpha = this.alpha;
                    // The order is bone, then scale, rotate and translate: with size 5, a
                    // unit-radius marker first grows to radius 5, then turns about its own origin,
                    // then moves to position.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));

                    effect.View = View;
                    effect.Projection = Projection;
                    Vector3 screenPosition = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);

                }
                mesh.Draw();
            }



        }
    }
}
