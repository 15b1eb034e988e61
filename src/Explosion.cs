/*
 * Renders an explosion as a flat textured square drawn with a custom shader. Initialize loads the
 * cloud texture and effect and builds a first quad. Each Update then rebuilds the vertex buffer
 * around pos with the radius scaled by 20, advances the timers and the explode animation, and
 * pushes size, angle, alpha and color to the shader. Draw renders the two triangles with additive
 * blending and no depth testing, then resets the device's blend and depth state. Update must run
 * before Draw, because Draw relies on the buffer and parameters that Update sets.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class Explosion : ParticleEffect
    {
        /// <summary>
        /// For simplicity we want to create a cloud that will be billboarded.
        /// we also need to do calculations in the shader.  Thus we need texture coordinates.
        /// </summary>
        public override void Initialize(ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, float radius, int textureNumber)
        {
            // explodeRate turns elapsed milliseconds into counter units during Update. At 0.025,
            // the counter passes 30 after about 1200 ms.
            explodeRate = 0.025f;
            currentLife = 0.0f;
            lifespan = 1.0f;
            effectRadius = radius;
            mass = radius;
            // mass starts equal to the radius here, but Update sets it to zero on every call.
            pos = position;
            currentLife = 0;
            lifespan = 1;

            if (textureNumber == 0)
            {
                effectTexture = content.Load<Texture2D>(@"T\Clouds");
            }
            else
            {
                effectTexture = content.Load<Texture2D>(@"T\Clouds");
            }

            //also have to load the effect file
            effect = new BasicEffect(graphicsDevice);
            // The technique and CloudTexture are fixed once here. Update sets only the per-frame
            // shader parameters.
            effect = content.Load<Effect>(@"Effects\ExplodeEffect");
            technique = effect.Techniques["technique1"];
            effect.Parameters["CloudTexture"].SetValue(effectTexture);


            //start by declaring some useful variables
            Vector3 corner1 = new Vector3(radius, position.Y, -radius);
            // This first quad is centred on the X/Z origin at height position.Y; its corners are
            // not offset by position.X or position.Z. Update replaces it with a quad centred on
            // pos.
            Vector3 corner2 = new Vector3(radius, position.Y, radius);
            Vector3 corner3 = new Vector3(-radius, position.Y, -radius);
            Vector3 corner4 = new Vector3(-radius, position.Y, radius);

            Vector3 normal1 = new Vector3(0, 1, 0);
            Vector3 normal2 = new Vector3(0, 1, 0);
            Vector3 normal3 = new Vector3(0, 1, 0);
            Vector3 normal4 = new Vector3(0, 1, 0);

            Vector2 textureCoordinate1 = new Vector2(0, 0);
            Vector2 textureCoordinate2 = new Vector2(1, 0);
            Vector2 textureCoordinate3 = new Vector2(0, 1);
            Vector2 textureCoordinate4 = new Vector2(1, 1);

            //create the vertices
            squareVertices = new VertexPositionNormalTexture[4];
            squareVertices[0] = new VertexPositionNormalTexture(corner1, normal1, textureCoordinate1);
            // Vertices 1 and 2 take texture coordinates (0,1) and (1,0). With vertices 0 and 3 at
            // (0,0) and (1,1), u grows as X falls and v grows as Z rises.
            squareVertices[1] = new VertexPositionNormalTexture(corner2, normal2, textureCoordinate3);
            squareVertices[2] = new VertexPositionNormalTexture(corner3, normal3, textureCoordinate2);
            squareVertices[3] = new VertexPositionNormalTexture(corner4, normal4, textureCoordinate4);

            //set the data into the vertex buffer.
            vertexBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionNormalTexture), squareVertices.Length, BufferUsage.None);
            vertexBuffer.SetData        <VertexPositionNormalTexture>(squareVertices);

            //set the indices, or the order in which the vertices should be traversed
            squareIndices = new short[] { 0, 1, 2, 1, 3, 2 };

            // Indices 0,1,2 and 1,3,2 split the four vertices into the two triangles that Draw
            // renders. Sixteen-bit indices are enough for four vertices.
            indexBuffer = new IndexBuffer(graphicsDevice, IndexElementSize.SixteenBits, squareIndices.Length, BufferUsage.None);
            indexBuffer.SetData<short>(squareIndices);
        }

        /// <summary>
        /// We'll use the camera's position to position the effect, so we need to know where it is.
        /// </summary>
        public override void Update(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Vector3 cameraPos, Vector3 color)
        {

            // The radius is multiplied by 20 only while the quad is built, and divided back before
            // the size parameter is set, so effectRadius keeps its value between calls. For
            // example, a radius of 10 puts the corners 200 units from pos and gives a size of
            // 1.25.
            effectRadius *= 20;

            mass = 0.0f;
            cameraPosition = cameraPos;

            // currentLife accumulates elapsed seconds.
            currentLife += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // counter2 rises by elapsed seconds while it is below 0.01. Once it reaches 0.01, it
            // drops by a random fraction of 0.01, so it hovers around that value.
            if (counter2 < 0.01)
            {
                counter2 += (1) * gameTime.ElapsedGameTime.TotalSeconds;
            }
            else
            {
                Random rand = new Random();
                double randomGenerated = rand.NextDouble();
                counter2 -= (0.01) * randomGenerated;
            }

            // The previous vertex buffer is disposed before a new one replaces it, because the
            // quad is rebuilt around the current pos on every update.
            vertexBuffer.Dispose();

            //write some useful variables
            Vector3 normal1 = new Vector3(0, 1, 0);
            Vector3 normal2 = new Vector3(1, 0, 0);
            Vector3 normal3 = new Vector3(-1, 0, 0);
            Vector3 normal4 = new Vector3(0, 0, 1);
            Vector3 normal5 = new Vector3(0, 0, -1);



            Vector3 directionToCamera = pos - cameraPos;
            float distanceFromCamera = directionToCamera.Length();
            directionToCamera = Vector3.Normalize(directionToCamera);
            Vector3 randomVec = new Vector3(0, 1, 0);
            Vector3 right;
            Vector3 CamUp;
            Vector3 cameraDir = new Vector3(1, 0, 0);
            right = Vector3.Cross(directionToCamera, randomVec);
            right = Vector3.Normalize(right);
            CamUp = Vector3.Cross(directionToCamera, right);
            CamUp = Vector3.Normalize(CamUp);

            float angleUp = Vector3.Dot(randomVec, CamUp);
            float angleRight = Vector3.Dot(cameraDir, right);

            right = Vector3.Multiply(right, effectRadius);
            CamUp = Vector3.Multiply(CamUp, effectRadius);

            // Unlike the corners in Initialize, these include pos.X and pos.Z, which lays the
            // square flat in the X/Z plane at pos's height.
            Vector3 corner1 = new Vector3(pos.X + effectRadius, pos.Y, pos.Z + -effectRadius);
            Vector3 corner2 = new Vector3(pos.X + effectRadius, pos.Y, pos.Z + effectRadius);
            Vector3 corner3 = new Vector3(pos.X + -effectRadius, pos.Y, pos.Z + -effectRadius);
            Vector3 corner4 = new Vector3(pos.X + -effectRadius, pos.Y, pos.Z + effectRadius);

            Vector3 normal1bb = new Vector3(0, 1, 0);
            Vector3 normal2bb = new Vector3(0, 1, 0);
            Vector3 normal3bb = new Vector3(0, 1, 0);
            Vector3 normal4bb = new Vector3(0, 1, 0);

            Vector2 textureCoordinate1 = new Vector2(0, 0);
            Vector2 textureCoordinate2 = new Vector2(1, 0);
            Vector2 textureCoordinate3 = new Vector2(0, 1);
            Vector2 textureCoordinate4 = new Vector2(1, 1);

            //create the vertices
            squareVertices = new VertexPositionNormalTexture[4];
            squareVertices[0] = new VertexPositionNormalTexture(corner1, normal1bb, textureCoordinate1);
            squareVertices[1] = new VertexPositionNormalTexture(corner2, normal2bb, textureCoordinate3);
            squareVertices[2] = new VertexPositionNormalTexture(corner3, normal3bb, textureCoordinate2);
            squareVertices[3] = new VertexPositionNormalTexture(corner4, normal4bb, textureCoordinate4);

            //set the data into the vertex buffer.
            vertexBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionNormalTexture), squareVertices.Length, BufferUsage.None);
            vertexBuffer.SetData<VertexPositionNormalTexture>(squareVertices);
            effectRadius /= 20;

            Plane plane = new Plane(squareVertices[0].Position, squareVertices[1].Position, squareVertices[2].Position);
            Vector3 a = new Vector3(0, -1, 0);
            Vector3 b;
            b = plane.Normal;
            b.Normalize();

            Matrix rot = Matrix.CreateRotationZ(0);
            float angle = Vector3.Dot(a, b);
            double angleRadians = Math.Acos(angle);
            Vector3 rotAxis = Vector3.Cross(a, b);
            rotAxis.Normalize();
            Matrix rotationMatrix = Matrix.CreateFromAxisAngle(rotAxis, (float)angleRadians);

            //set the world matrix
            world_matrix = Matrix.CreateScale(1) * Matrix.CreateTranslation(pos);
            // size is 12.5 divided by the restored effectRadius, so larger explosions pass a
            // smaller value to the shader.
            effect.Parameters["size"].SetValue(12.5f / effectRadius);

            if (explode == true)
            {
                // While explode is set, counter grows by elapsed milliseconds × explodeRate. It is
                // sent as angle, and after the end check it is also sent as explode.
                counter += (float)gameTime.ElapsedGameTime.TotalMilliseconds * explodeRate;
                effect.Parameters["angle"].SetValue(counter);
                effect.Parameters["alpha"].SetValue(effectAlpha);

                // Once counter passes 30 the animation ends: explode is cleared, counter returns
                // to 0 and effectAlpha to 1. On that frame the explode parameter receives 0.
                if (counter > 30)
                {
                    explode = false;
                    counter = 0f;
                    effectAlpha = 1.0f;
                }
                effect.Parameters["explode"].SetValue(counter);
            }

            // The color vector's X, Y and Z are sent as red, green and blue on every frame,
            // whether or not explode is active.
            effect.Parameters["colorR"].SetValue(color.X);
            effect.Parameters["colorG"].SetValue(color.Y);
            effect.Parameters["colorB"].SetValue(color.Z);
        }

        /// <summary>
        /// Similar to the 3D polygon, to draw this new thing we'll use the same method for drawing as we do in 3d models.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            //set the target blend state for the graphics card
            BlendState bs = new BlendState();
            // SourceAlpha over One with Add makes the blend additive, so overlapping explosions
            // brighten rather than cover each other.
            bs.ColorSourceBlend = Blend.SourceAlpha;
            bs.ColorDestinationBlend = Blend.One;
            bs.AlphaSourceBlend = Blend.SourceAlpha;
            bs.AlphaDestinationBlend = Blend.One;
            bs.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = bs;

            //set the depth state to read-only.
            DepthStencilState dss = new DepthStencilState();
            // DepthStencilState.None neither tests nor writes depth. The square is therefore drawn
            // over earlier geometry and does not hide later draws.
            dss = DepthStencilState.None;
            graphicsDevice.DepthStencilState = dss;

            // The vertices already sit around pos, so no translation is added here.
            world_matrix = Matrix.CreateScale(1);
            Vector3 test = Vector3.Transform(pos, world_matrix);

            effect.Parameters["WorldViewProjection"].SetValue(world_matrix * View * Projection);

            effect.CurrentTechnique = technique;
            // The index and vertex buffers built in Update are bound before the passes.
            // DrawIndexedPrimitives draws 2 triangles from 6 indices over the 4 vertices.
            graphicsDevice.Indices = indexBuffer;
            graphicsDevice.SetVertexBuffer(vertexBuffer);

            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                graphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, squareVertices.Length, 0, 2);
            }
            //return the depth state to the default
            dss = new DepthStencilState();
            // Depth and blend state are set to Default and Opaque so later draws are not affected.
            // Any other state the caller had set is not restored.
            dss = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = dss;

            //also reset the blend state so that we don't make the rest of the game transparent
            graphicsDevice.BlendState = BlendState.Opaque;
        }
    }
}
