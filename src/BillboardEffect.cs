/*
 * Draws one model as a billboard that always faces the camera, placed at a world position and
 * scaled by size and faded by alpha. Initialize stores the game, position and size and picks one
 * of four models by a type code. Draw reads the game's camera position on every call to turn the
 * model toward the viewer. Initialize must run before Draw, since Draw reads both billboardModel
 * and billboardGame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class BillboardEffect
    {
        public Model billboardModel;
        public Vector3 position;
        public Vector3 directionRadians = new Vector3(0, 0, 0);
        /// <summary>
        /// Uniform scale multiplied into the world matrix in Draw; Initialize replaces this default
        /// with its s argument.
        /// </summary>
        public float size = 2000;
        /// <summary>
        /// Copied into every BasicEffect's Alpha on each Draw, so a change shows on the next frame.
        /// </summary>
        public float alpha = 1;
        public Game1 billboardGame;


        /// <summary>
        /// Only type codes 0 to 3 assign a model; any other code leaves billboardModel as it was,
        /// and Draw then needs a model to already be set.
        /// </summary>
        public virtual void Initialize(Game1 game, Vector3 pos, float s, int type)
        {
            billboardGame = game;
            position = pos;
            size = s;
            if (type == 0) billboardModel = game.Content.Load<Model>("M\\P\\sunBillboard1");
            if (type == 1) billboardModel = game.Content.Load<Model>("M\\P\\AsteroidBillboard");
            if (type == 2) billboardModel = game.Content.Load<Model>("M\\P\\atmosphereBillboard1");
            if (type == 3) billboardModel = game.Content.Load<Model>("M\\P\\atmosphereBillboard2");
        }

        public virtual void Update(Game1 game)
        {
        }

        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            BlendState bsCurrent = new BlendState();

            bsCurrent = BlendState.AlphaBlend;
            graphicsDevice.BlendState = bsCurrent;

            // Colour is source plus destination times (1 - source alpha), which blends
            // premultiplied-alpha textures. Alpha is source times (1 - destination alpha) plus
            // destination times destination alpha.
            bsCurrent = new BlendState();
            bsCurrent.AlphaBlendFunction = BlendFunction.Add;
            bsCurrent.AlphaDestinationBlend = Blend.DestinationAlpha;
            bsCurrent.AlphaSourceBlend = Blend.InverseDestinationAlpha;
            bsCurrent.ColorBlendFunction = BlendFunction.Add;
            bsCurrent.ColorDestinationBlend = Blend.InverseSourceAlpha;
            bsCurrent.ColorSourceBlend = Blend.One;
            graphicsDevice.BlendState = bsCurrent;

            DepthStencilState dssCurrent = new DepthStencilState();
            // Tests against the depth buffer without writing to it, so solid geometry in front
            // hides the billboard but the billboard hides nothing drawn after it.
            dssCurrent = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = dssCurrent;

            // Absolute bone transforms keep each mesh's offset inside the model.
            Matrix[] modelTransforms = new Matrix[billboardModel.Bones.Count];
            billboardModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

            // Builds a world matrix at position that turns the model toward cameraPosition.
            // View.Up supplies the up direction, and View.Forward is used when the camera sits on
            // the billboard's position.
            Matrix BillboardMatrix = Matrix.CreateBillboard(position, billboardGame.cameraPosition, View.Up, View.Forward);

            foreach (ModelMesh mesh in billboardModel.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.Alpha = alpha;

                    // Row-vector order: bone offset first, then scale, then the facing matrix.
                    // With size 2000, a mesh one unit wide comes out 2000 units wide before it is
                    // placed.
                    be.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size) * BillboardMatrix;
                    be.View = View;
                    be.Projection = Projection;
                }
                mesh.Draw();
            }
        }
    }
}
