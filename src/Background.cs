/*
 * Builds a flat, textured square in the XZ plane and draws it as an additively blended backdrop
 * with depth testing off. Initialize picks a texture and bakes the world position into four
 * vertices. It then fills a vertex buffer, an index buffer and a BasicEffect, which Draw reuses,
 * so Initialize must run first. On return, Draw leaves the device in BlendState.Additive and
 * DepthStencilState.Default.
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
    /// <summary>
    /// Holds only the GPU resources and the chosen texture, none of which change after Initialize.
    /// </summary>
    public class Background//This class doesn't use BasicObject to inherit because they're functions are unnecessary for it
    {
        VertexDeclaration squareVertexDeclaration;
        VertexPositionNormalTexture[] squareVertices;
        VertexBuffer vertexBuffer;
        IndexBuffer indexBuffer;
        short[] squareIndices;
        BasicEffect squareEffect;
        Texture2D backgroundTexture;

        public void Initialize(Game1 game, ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, float rotation, float radius, int textureNumber)
        {
            // Seeded from the game's RandomSeed, so the texture choice follows that seed.
            Random rand = new Random(game.RandomSeed());
            //grab random nebulaetexture1- never pick skybox, num is the range of nebulae potentials - must count # of cases to match
            if (textureNumber == 0)
            {
                // Next(0, 2) yields only 0 or 1 because its upper bound is exclusive.
                int num = rand.Next(0, 2);
                if (num == 0) { backgroundTexture = content.Load<Texture2D>("T\\SpaceTextures\\Nebulae1"); }
                if (num == 1) { backgroundTexture = content.Load<Texture2D>("T\\SpaceTextures\\NebulaeY2"); }

            }
            else if (textureNumber == 1)
            {
                int num = rand.Next(0, 2);
                if (num == 0) { backgroundTexture = content.Load<Texture2D>("T\\SpaceTextures\\Nebulae2"); }
                if (num == 1) { backgroundTexture = content.Load<Texture2D>("T\\SpaceTextures\\NebulaeB2"); }
            }
            else if (textureNumber == 2)
            {
                int num = rand.Next(0, 2);
                if (num == 0) { backgroundTexture = content.Load<Texture2D>("T\\SpaceTextures\\Nebulae3"); }
                if (num == 1) { backgroundTexture = content.Load<Texture2D>("T\\SpaceTextures\\NebulaeR2"); }
            }
            else
            {//never used
                // Reached by any textureNumber other than 0, 1 or 2, negatives included.
                backgroundTexture = content.Load<Texture2D>("T\\starfield1");
            }

            //initialize vertices to corners
            Vector3 vTopRight = new Vector3(position.X + (radius), position.Y, position.Z + -(radius));
            // The square spans 2*radius on X and Z around position, at height position.Y; for
            // position (0,0,0) and radius 100 the corners are (±100, 0, ±100).
            Vector3 vBottomRight = new Vector3(position.X + (radius), position.Y, position.Z + (radius));
            Vector3 vTopLeft = new Vector3(position.X + -(radius), position.Y, position.Z + -(radius));
            Vector3 vBottomLeft = new Vector3(position.X + -(radius), position.Y, position.Z + (radius));

            //Calculate normal
            Vector3 normalTop = new Vector3(0f, 1f, 0f);
            // Every normal points straight up (+Y), matching a square that lies flat in XZ.
            Vector3 normalBottom = new Vector3(0f, 1f, 0f);
            Vector3 normalLeft = new Vector3(0f, 1f, 0f);
            Vector3 normalRight = new Vector3(0f, 1f, 0f);

            //Set texture coordinates
            Vector2 textureTopLeft = new Vector2(0.0f, 0.0f);
            Vector2 textureTopRight = new Vector2(1.0f, 0.0f);
            Vector2 textureBottomLeft = new Vector2(0.0f, 1.0f);
            Vector2 textureBottomRight = new Vector2(1.0f, 1.0f);

            //position the square
            squareVertices = new VertexPositionNormalTexture[4];
            // The vertex-to-UV pairing is (+r,-r)→(0,0), (+r,+r)→(0,1), (-r,-r)→(1,0) and
            // (-r,+r)→(1,1), so U grows toward -X and V grows toward +Z.
            squareVertices[0] = new VertexPositionNormalTexture(vTopRight, normalTop, textureTopLeft);
            squareVertices[1] = new VertexPositionNormalTexture(vBottomRight, normalBottom, textureBottomLeft);
            squareVertices[2] = new VertexPositionNormalTexture(vTopLeft, normalLeft, textureTopRight);
            squareVertices[3] = new VertexPositionNormalTexture(vBottomLeft, normalRight, textureBottomRight);

            //Settings the Vertex and Index buffers.
            vertexBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionNormalTexture), squareVertices.Length, BufferUsage.None);
            vertexBuffer.SetData<VertexPositionNormalTexture>(squareVertices);
            // Two triangles, 0-1-2 and 1-3-2, share the edge between vertices 1 and 2 and together
            // cover the square.
            squareIndices = new short[] { 0, 1, 2, 1, 3, 2 };
            indexBuffer = new IndexBuffer(graphicsDevice, IndexElementSize.SixteenBits, squareIndices.Length, BufferUsage.None);
            indexBuffer.SetData(squareIndices);

            squareEffect = new BasicEffect(graphicsDevice);
            // Without TextureEnabled the BasicEffect would not sample the texture assigned on the
            // next line.
            squareEffect.TextureEnabled = true;
            squareEffect.Texture = backgroundTexture;
            
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            //change renderstates for a nice additive blending & turn off zbuffering and blocking
            BlendState blendState = new BlendState();
            // The colour result is source colour × source colour + destination colour, so the quad
            // only brightens what lies behind it, and dark texels add almost nothing.
            blendState.ColorSourceBlend = Blend.SourceColor;
            blendState.ColorDestinationBlend = Blend.One;
            // Alpha combines the same way: source alpha is weighted by itself and the destination
            // keeps full weight.
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.One;
            blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;

            DepthStencilState depthStencilState = new DepthStencilState();
            // DepthStencilState.None turns off depth testing and depth writing, so the quad
            // neither hides geometry drawn after it nor is blocked by depth already in the buffer.
            depthStencilState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthStencilState;

            //set effect variables (no need ot declare world transformation)
            squareEffect.World = Matrix.Identity;
            squareEffect.View = View;
            squareEffect.Projection = Projection;

            graphicsDevice.Indices = indexBuffer;
            graphicsDevice.SetVertexBuffer(vertexBuffer);


            //draw the quad
            foreach (EffectPass pass in squareEffect.CurrentTechnique.Passes)
            {
                pass.Apply();
                // Draws two triangles, using six indices from index 0, over the four vertices
                // bound above.
                graphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 4, squareVertices.Length, 0, 2);
            }

            //reset render states
            depthStencilState = new DepthStencilState();
            // Restores normal depth testing for whatever is drawn next.
            depthStencilState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = depthStencilState;

            // Additive is set here whatever blend state was active before Draw, so a caller that
            // needs another mode must set it again.
            graphicsDevice.BlendState = BlendState.Additive;
        }

    }
}
