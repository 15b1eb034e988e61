/*
 * A sun billboard that draws its model three times on each call. First it draws the whole model
 * under alpha blending, as BillboardEffect does but with the standard alpha blend state. Then two
 * additive passes go through DrawModelHardwareInstancing: a core at one third of the size and a
 * halo at 1.25 times the size. The passes share one reused one-element instance array and the
 * texture of the first mesh's first effect. instanceVertexDeclaration lays out one 4×4 matrix per
 * instance as four Vector4 elements.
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
    public class SunBillboardEffect : BillboardEffect
    {
        public Game1 gridGame;
        public int instanceCounter = 0;
        public Vector3 diffuseLight = new Vector3(0, 0, 0);
        public Vector3 ambientLight = new Vector3(1, 1, 1);
        private Matrix[] instanceTransforms;
        private DynamicVertexBuffer instanceVertexBuffer;

        public Texture2D sunTexture;

        public override void Initialize(Game1 game, Vector3 pos, float s, int type)
        {
            billboardGame = game;
            position = pos;
            size = s;
            if (type == 0) billboardModel = game.Content.Load<Model>("M\\P\\sunBillboard1");
            if (type == 1) billboardModel = game.Content.Load<Model>("M\\P\\AsteroidBillboard");
            if (type == 2) billboardModel = game.Content.Load<Model>("M\\P\\atmosphereBillboard1");
            if (type == 3) billboardModel = game.Content.Load<Model>("M\\P\\atmosphereBillboard2");
        }

        /// <summary>
        /// Declared without override, so this hides BillboardEffect.Update; a call through a
        /// BillboardEffect reference runs the base version.
        /// </summary>
        public void Update(Game1 game)
        {
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            BlendState bsCurrent = new BlendState();

            // Uses the standard alpha blend for the first pass, not the base class's custom blend
            // state.
            bsCurrent = BlendState.AlphaBlend;
            graphicsDevice.BlendState = bsCurrent;

            DepthStencilState dssCurrent = new DepthStencilState();
            dssCurrent = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = dssCurrent;

            // Creates the array on the first call, when it is still null, and keeps it at one
            // element after that.
            Array.Resize(ref instanceTransforms, 1);

            Matrix[] modelTransforms = new Matrix[billboardModel.Bones.Count];
            billboardModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

            Matrix BillboardMatrix = Matrix.CreateBillboard(position, billboardGame.cameraPosition, View.Up, View.Forward);
            

            foreach (ModelMesh mesh in billboardModel.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.Alpha = alpha;

                    be.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size) * BillboardMatrix;
                    be.View = View;
                    be.Projection = Projection;
                }
                mesh.Draw();
            }



            // Additive blending only brightens what is already drawn, which makes the glow passes.
            bsCurrent = BlendState.Additive;
            graphicsDevice.BlendState = bsCurrent;

            // Core pass at one third of the size, with reColor set. At size 2000 that is about
            // 666.7.
            instanceTransforms[0] = Matrix.CreateScale(size / 3) * BillboardMatrix;
            // The cast requires the first effect of the first mesh to be a BasicEffect, as the
            // loop above already does.
            DrawModelHardwareInstancing(billboardModel, modelTransforms, instanceTransforms, View, Projection, 1, ((BasicEffect)billboardModel.Meshes[0].Effects[0]).Texture, true, new Vector3(1, 1, 1));

            // Halo pass at 1.25 times the size, 2500 for size 2000, with reColor off.
            instanceTransforms[0] = Matrix.CreateScale(size * 1.25f) * BillboardMatrix;
            DrawModelHardwareInstancing(billboardModel, modelTransforms, instanceTransforms, View, Projection, 1, ((BasicEffect)billboardModel.Meshes[0].Effects[0]).Texture, false, new Vector3(1, 1, 1));
        }

        /// <summary>
        /// Four Vector4 rows at byte offsets 0, 16, 32 and 48 make 64 bytes per instance. They use
        /// BlendWeight usage indices 0 to 3 so a shader can rebuild the matrix.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration
(
    new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0),
    new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 1),
    new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 2),
    new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 3)
);

        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Matrix view, Matrix projection, float instanceAlpha, Texture2D texture, bool reColor, Vector3 playerColor)
        {
        }
    }
}
